/*
 * Shared test utilities that capture message boxes shown while an action runs, rebuild the status
 * table, remove a school's install key and read private fields by reflection. The assembly
 * attribute turns off parallel runs because the tests share a database, the registry and static
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Solrenix.HarpClasses;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TosifiApp.Tests
{
    internal static class Helpers
    {
        /// <summary>
        /// Reflects on a non-public nested type and its field; if either is absent, the null makes
        /// the static initializer throw.
        /// </summary>
        private static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Runs the action on this thread; reads and closes each message box it shows.</summary>
        public static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                // The timer ticks on this thread's message loop, which keeps running while a modal
                // box is open. Each tick reads and closes the open boxes, which lets the action
                // continue.
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(MessageText.DeclaringType.IsInstanceOfType).ToList())
                    {
                        texts.Add((string)MessageText.GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>Recreates the test database's status table with rows of (code, TimeYear), TimeDore 1.</summary>
        public static void ResetStatus(params int[] codeYearPairs)
        {
            HarpMethods.ExecuteScript("drop table if exists RprSystemStatus_Telvalix");
            HarpMethods.ExecuteScript("create table RprSystemStatus_Telvalix (status_Code int, TimeYear int, TimeDore int)");
            // Arguments come in pairs, so an odd count reads past the end of the array and throws.
            for (int i = 0; i < codeYearPairs.Length; i += 2)
                HarpMethods.ExecuteScript(string.Format("insert into RprSystemStatus_Telvalix values ({0}, {1}, 1)", codeYearPairs[i], codeYearPairs[i + 1]));
        }

        public static void ForgetInstall(int schoolCode)
        {
            Registry.LocalMachine.DeleteSubKeyTree("Software\\Tosifi\\Accounting\\" + schoolCode, false);
        }

        public static T Field<T>(object owner, string name)
        {
            // Looks only for non-public instance fields declared on the runtime type; a missing
            // name makes GetValue fail on null.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
