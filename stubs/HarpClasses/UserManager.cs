// Replaces the maker's framework library (Solrenix.HarpClasses): only the members this program calls.
namespace Solrenix.HarpClasses
{
    public enum Roles
    {
        SystemManager = 1
    }

    /// <summary>
    /// The logged-in user. This stand-in keeps no user records: every user it makes is an ordinary one (Role 0).
    /// </summary>
    public class UserManager
    {
        public static UserManager CurrentUser;
        public bool PowerUser;
        public int Role;

        public UserManager(int userId)
        {
        }
    }
}
