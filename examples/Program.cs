/*
 * Runs each library call a plug-in makes, once: it counts runs in an option, round-trips a Unicode
 * option, asks for a right, runs the query given as the first argument against the workspace
 * connection, and shows a yes/no box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DotNetPluginCommon;

namespace DotNetPluginCommon.Example
{
    /// <summary>The plug-in's own options, kept by the host under the "Example." prefix.</summary>
    class ExampleSettings : PluginSettings
    {
        /// <summary>
        /// Runs before RunCount is first used, so every read and write goes to Example.RunCount.
        /// </summary>
        static ExampleSettings()
        {
            OptionsPrefix = "Example.";
        }

        public static int RunCount
        {
            get { return GetIntegerOptionValue("RunCount", 0); }
            set { UpdateOptionValue("RunCount", value); }
        }
    }

    /// <summary>Does what a plug-in does with the library, each once. The argument is the query to run.</summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The first run reads the default 0 and stores 1; each later run adds one to what the
            // host kept.
            ExampleSettings.RunCount = ExampleSettings.RunCount + 1;
            Console.WriteLine("Option RunCount: " + ExampleSettings.RunCount);

            LanlafenAPIExtender.UnicodeUpdateOptionValue("Example.Greeting", "سلام دنیا", true);
            Console.WriteLine("Unicode option: " + LanlafenAPIExtender.UnicodeGetOptionValue("Example.Greeting", true));

            Console.WriteLine("Right granted: " + LanlafenAPI.SEC_GetRight((LanlafenSubsystem)1, (LanlafenForm)2, (LanlafenRight)1));

            StringBuilder connection = new StringBuilder(1024);
            LanlafenAPI.GetWorkspaceConnectionStr(connection);
            StringBuilder result = new StringBuilder();
            // args[0] must exist; started with no arguments, this line throws
            // IndexOutOfRangeException.
            bool found = LanlafenAPI.GetQueryResualt(connection.ToString(), args[0], result);
            Console.WriteLine("Query found a row: " + found + ", first cell: " + result);

            Console.WriteLine("Answer: " + LanlafenMessageBox.Show("گزارش را ذخیره کنیم؟", "پرسش", MessageBoxButtons.YesNo));
        }
    }
}
