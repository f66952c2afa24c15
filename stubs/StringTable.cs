// Stand-in for the string protection's table, which hides the program's own strings.
// By the house rule it decodes nothing: every lookup is refused.
using System;

namespace Bootstrap
{
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            throw new NotSupportedException("Protected string " + id + " is not decoded.");
        }
    }
}
