/*
 * Tests PluginSettings and the LanlafenAPI, LanlafenAPIExtender and TSLAPI calls: typed settings
 * written under a prefix and read back, defaults for missing or unparsable text, Unicode options
 * kept as hex, rights read from an environment variable, and arguments and results passed across
 * host calls. The tests share the host's option store and the process environment variables, so
 * the assembly runs its tests one at a time.
 */
using System;
using System.Drawing;
using System.Text;
using DotNetPluginCommon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DotNetPluginCommon.Tests
{
    /// <summary>A plug-in's own settings class, as a plug-in writes one.</summary>
    class DemoSettings : PluginSettings
    {
        /// <summary>
        /// Runs before any DemoSettings property is first used, so every key below is read and
        /// written as Demo. plus its name.
        /// </summary>
        static DemoSettings()
        {
            OptionsPrefix = "Demo.";
        }

        public static bool Enabled { get { return GetBooleanOptionValue("Enabled"); } set { UpdateOptionValue("Enabled", value); } }
        public static int Count { get { return GetIntegerOptionValue("Count", 0); } set { UpdateOptionValue("Count", value); } }
        public static decimal Rate { get { return GetDecimalOptionValue("Rate", 0m); } set { UpdateOptionValue("Rate", value); } }
        public static string Title { get { return GetStringOptionValue("Title"); } set { UpdateOptionValue("Title", value); } }
        /// <summary>
        /// Goes through the Unicode calls, so the host holds the hex encoding rather than the text.
        /// </summary>
        public static string PersianTitle { get { return GetUnicodeStringOptionValue("PersianTitle"); } set { UpdateUnicodeOptionValue("PersianTitle", value); } }
        /// <summary>
        /// The read-only properties test defaults: no test writes Visible or Label, and Limit and
        /// Ratio are written only as raw host text.
        /// </summary>
        public static bool Visible { get { return GetBooleanOptionValue("Visible", true); } }
        public static int Limit { get { return GetIntegerOptionValue("Limit", 10); } }
        public static decimal Ratio { get { return GetDecimalOptionValue("Ratio", 1.5m); } }
        public static string Label { get { return GetStringOptionValue("Label"); } }
    }

    public class HostTests
    {
        /// <summary>
        /// Reads the raw host text for a full option name without going through the settings class;
        /// it gives null when the host reports no value.
        /// </summary>
        static string HostOption(string name)
        {
            StringBuilder sb = new StringBuilder(256);
            return LanlafenAPI.GetOptionValue(name, true, sb) ? sb.ToString() : null;
        }

        [Fact]
        public void SettingsAreWrittenToTheHostUnderThePrefixAndReadBack()
        {
            // Each value is checked twice, as the typed read-back and as the text the host stored
            // under the prefixed name.
            DemoSettings.Enabled = true;
            DemoSettings.Count = 42;
            DemoSettings.Rate = 2.75m;
            DemoSettings.Title = "report";

            Assert.True(DemoSettings.Enabled);
            Assert.Equal(42, DemoSettings.Count);
            Assert.Equal(2.75m, DemoSettings.Rate);
            Assert.Equal("report", DemoSettings.Title);
            // Booleans are stored as True, and numbers are stored as text with a dot as the
            // decimal point.
            Assert.Equal("True", HostOption("Demo.Enabled"));
            Assert.Equal("42", HostOption("Demo.Count"));
            Assert.Equal("2.75", HostOption("Demo.Rate"));
            Assert.Equal("report", HostOption("Demo.Title"));
        }

        [Fact]
        public void HostTextThatDoesNotParseOrIsMissingGivesTheDefault()
        {
            // No test writes Visible, so this is the default for a key that is missing.
            Assert.True(DemoSettings.Visible);
            // These are written straight to the host under the full names, so the typed getters
            // meet text that does not parse and fall back to 10 and 1.5.
            LanlafenAPI.UpdateOptionValue("Demo.Limit", "ten", true);
            LanlafenAPI.UpdateOptionValue("Demo.Ratio", "n/a", true);

            Assert.Equal(10, DemoSettings.Limit);
            Assert.Equal(1.5m, DemoSettings.Ratio);
            Assert.Equal(string.Empty, DemoSettings.Label);
        }

        [Fact]
        public void PersianTextSurvivesTheUnicodeOptionCalls()
        {
            const string text = "گزارش فروش";
            Assert.True(LanlafenAPIExtender.UnicodeUpdateOptionValue("Unicode.Name", text, false));
            Assert.Equal(text, LanlafenAPIExtender.UnicodeGetOptionValue("Unicode.Name", false));

            DemoSettings.PersianTitle = text;
            Assert.Equal(text, DemoSettings.PersianTitle);
            // The settings class stores exactly what EncodeStringToHex gives for the text, so the
            // host holds only hex digits.
            Assert.Equal(LanlafenAPIExtender.EncodeStringToHex(text), HostOption("Demo.PersianTitle"));

            // Two appends build a list: index 1 is the second item, and an index past the end
            // gives null instead of throwing.
            Assert.True(LanlafenAPIExtender.UnicodeAppendOptionValue("Unicode.List", "یک", false));
            Assert.True(LanlafenAPIExtender.UnicodeAppendOptionValue("Unicode.List", "دو", false));
            Assert.Equal("دو", LanlafenAPIExtender.UnicodeGetOptionValueAt("Unicode.List", false, 1));
            Assert.Null(LanlafenAPIExtender.UnicodeGetOptionValueAt("Unicode.List", false, 2));
        }

        [Fact]
        public void StoredTextThatIsNotHexReadsAsNull()
        {
            // Text that is not hex and a key never written both read as null through the Unicode
            // getter, unlike the empty string the settings class gives for a missing plain option.
            LanlafenAPI.UpdateOptionValue("Unicode.Plain", "plain", false);
            Assert.Null(LanlafenAPIExtender.UnicodeGetOptionValue("Unicode.Plain", false));
            Assert.Null(LanlafenAPIExtender.UnicodeGetOptionValue("Unicode.Missing", false));
        }

        [Fact]
        public void RightIsGrantedOnlyWhenEveryBitIsGranted()
        {
            // Entries are split by commas and hold three numbers split by colons; the first two
            // match the subsystem and form cast in the asserts.
            Environment.SetEnvironmentVariable("LANLAFEN_RIGHTS", "3:7:0, 3:7:1, 3:7:3, 3:8:4");
            try
            {
                // 5 holds the bits of indexes 0, 1 and 3; 13 adds index 4, granted only on form 8.
                Assert.True(LanlafenAPI.SEC_GetRight((LanlafenSubsystem)3, (LanlafenForm)7, (LanlafenRight)5));
                Assert.False(LanlafenAPI.SEC_GetRight((LanlafenSubsystem)3, (LanlafenForm)7, (LanlafenRight)13));
            }
            finally
            {
                // Cleared in finally, even when an assert fails, so the rights given here do not
                // reach later tests.
                Environment.SetEnvironmentVariable("LANLAFEN_RIGHTS", null);
            }
        }

        [Fact]
        public void WorkspaceConnectionStringComesFromTheHost()
        {
            const string connection = "Server=127.0.0.1,1433;Database=Workspace;User Id=sa;Password=pw";
            // GetWorkspaceConnectionStr hands back this variable's value unchanged.
            Environment.SetEnvironmentVariable("LANLAFEN_WORKSPACE_CONNECTION", connection);
            StringBuilder sb = new StringBuilder(1024);
            LanlafenAPI.GetWorkspaceConnectionStr(sb);
            Assert.Equal(connection, sb.ToString());
        }

        [Fact]
        public void HostCallsMarshalArgumentsAndResults()
        {
            // One field and one control are enough to pass the arrays across the call; the counts
            // given beside them match the array lengths.
            TSLFieldInfo[] fields = { new TSLFieldInfo { FieldName = "Code", TableName = "Items" } };
            TSLControlInfo[] controls = { new TSLControlInfo { ControlType = "Edit", LabelText = "کد" } };
            Assert.False(TSLAPI.DoEditRec("Items", new Size(400, 300), "Items", true, 1, fields, 1, controls, true, true, false, false));
            Assert.False(TSLAPI.DoBrowser(1, 2, "Items", new Size(400, 300), "q", 1, new[] { 80 }, 1, fields, 1, controls, 0, 0, 0, 0, 0, 50));

            // Both builders start with text, so the empty result shows the call replaced their
            // contents rather than appending.
            StringBuilder name = new StringBuilder("previous", 256), code = new StringBuilder("previous", 256);
            Assert.Equal(0, LanlafenAPI.DoSelectMerchandise(name, code, false, false));
            Assert.Equal("", name.ToString() + code.ToString());

            // Starting at 1 lets the zero sum show that the call wrote all four out values.
            double min = 1, max = 1, normalMin = 1, normalMax = 1;
            Assert.False(LanlafenAPI.GetFinancialRatioLimites(1, out min, out max, out normalMin, out normalMax));
            Assert.Equal(0.0, min + max + normalMin + normalMax);

            StringBuilder value = new StringBuilder(256);
            // Dashboard options are keyed by the name and both numbers, so the same name under 5
            // and 8 finds nothing.
            Assert.True(LanlafenAPI.Dashboard_UpdateOptionValue("Layout", "grid", 5, 9));
            Assert.True(LanlafenAPI.Dashboard_GetOptionValue("Layout", 5, 9, value));
            Assert.Equal("grid", value.ToString());
            Assert.False(LanlafenAPI.Dashboard_GetOptionValue("Layout", 5, 8, value));

            // An option set by number is then read back as an option of the logged-on user.
            Assert.True(LanlafenAPI.SetLanlafenOption(12, "on"));
            Assert.True(LanlafenAPI.GetLanlafenUserOption(12, LanlafenAPI.GetLoggedOnUserId(), value));
            Assert.Equal("on", value.ToString());
        }
    }
}
