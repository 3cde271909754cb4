/*
 * Tests the scan's rules directly, with no window started. ScannerWith makes a Form1 through
 * GetUninitializedObject, so no constructor runs, and sets its oGlobals to a UVKGlobals holding
 * the given definition lines. The lookup methods read only those lines. A process lookup leaves
 * the matched line's index in g_iUVKFilePos, and the next-location lookups search forward from
 * that index to the end of the record. ModifyRegistry and UVKGlobals helpers are created and
 * called directly.
 */
using System.Collections;
using System.Runtime.Serialization;
using Microsoft.Win32;
using Xunit;

namespace UltimateVK.Tests
{
    /// <summary>
    /// The rules the scan rests on: slicing of the definition lines, the registry changes and the
    /// shared counters.
    /// </summary>
    public class ScanRuleTests
    {
        /// <summary>
        /// By index: 0 opens, 1 Process Exe, 2 closes; 3 opens, 4 Virus Name, 5 Process Name many,
        /// 6 RegFix, 7 and 8 Location, 9 closes; 10 opens, 11 Process Name other, 12 RegLocation,
        /// 13 closes.
        /// </summary>
        static readonly string[] Definitions = {
            "<Antivirus>",
            "<Process Exe>YPager.exe</Process Exe>",
            "</Antivirus>",
            "<Antivirus>",
            "<Virus Name>Many</Virus Name>",
            "<Process Name>many</Process Name>",
            @"<RegFix>HKEY_LOCAL_MACHINE\SOFTWARE\Policies\System\DisableTaskmgr=1|DWORD</RegFix>",
            @"<Location>C:\Program Files\Many\first.exe</Location>",
            @"<Location>C:\Program Files\Many</Location>",
            "</Antivirus>",
            "<Antivirus>",
            "<Process Name>other</Process Name>",
            @"<RegLocation>HKEY_LOCAL_MACHINE\SOFTWARE\Other</RegLocation>",
            "</Antivirus>" };

        /// <summary>
        /// Every field other than oGlobals stays null because no constructor runs, so only methods
        /// that read the definitions can be called on this form.
        /// </summary>
        static Form1 ScannerWith(string[] lines)
        {
            // Only the definitions and the shared globals are needed, not a started window.
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            UVKGlobals globals = new UVKGlobals();
            globals.g_strArrVirusDefinitions = new ArrayList(lines);
            // oGlobals is a non-public instance field and can only be set by reflection.
            typeof(Form1).GetField("oGlobals", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, globals);
            return form;
        }

        static UVKGlobals Globals(Form1 form)
        {
            return (UVKGlobals)Fixture.Get(form, "oGlobals");
        }

        [Fact]
        public void LookupsStartAtTheMatchedRecordAndSliceTheFirstPathOfIt()
        {
            Form1 form = ScannerWith(Definitions);

            // "many" matches the Process Name line at index 5, and that index is what
            // g_iUVKFilePos holds next.
            Assert.True((bool)Fixture.Call(form, "fnFindBadProcessInArray", "many"));
            Assert.Equal(5, Globals(form).g_iUVKFilePos);
            // From index 5 the first Location is at 7; its text between the tags is returned, and
            // the second Location at 8 is not.
            Assert.Equal(@"C:\Program Files\Many\first.exe", Fixture.Call(form, "fnFindNextBadAppLocation"));
            // The RegFix line is returned by the reg-location lookup as well, with its "=1|DWORD"
            // suffix kept.
            Assert.Equal(@"HKEY_LOCAL_MACHINE\SOFTWARE\Policies\System\DisableTaskmgr=1|DWORD", Fixture.Call(form, "fnFindNextBadRegLocation"));

            // The position moves to index 11, so the lookups below search only the third record.
            Assert.True((bool)Fixture.Call(form, "fnFindBadProcessInArray", "other"));
            Assert.Equal(@"HKEY_LOCAL_MACHINE\SOFTWARE\Other", Fixture.Call(form, "fnFindNextBadRegLocation"));
            // The record of "other" has no Location, and the search stops at its end.
            Assert.Equal("", Fixture.Call(form, "fnFindNextBadAppLocation"));

            // fnFindBadProcessInArray checks Process Name lines only; the Process Exe line at
            // index 1 is found by fnFindBadProcessExeInArray, which sets the position to 1.
            Assert.False((bool)Fixture.Call(form, "fnFindBadProcessInArray", "YPager.exe"));
            Assert.True((bool)Fixture.Call(form, "fnFindBadProcessExeInArray", "YPager.exe"));
            Assert.Equal(1, Globals(form).g_iUVKFilePos);
        }

        [Fact]
        public void RegistryFixesWriteTypedValuesAndDeleteTrees()
        {
            // The key is opened under HKEY_CURRENT_USER below, so that is where SubKey is written.
            ModifyRegistry reg = new ModifyRegistry();
            reg.SubKey = @"SOFTWARE\UVKRuleTest";
            // The value text starts with '='; a "|DWORD" suffix stores a DWord, and without one a
            // string is stored.
            Assert.True(reg.Write("DisableTaskmgr", "=1|DWORD"));
            Assert.True(reg.Write("Start Page", "=about:blank"));
            Assert.True(reg.Write("Large", "=40000|DWORD"));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\UVKRuleTest"))
            {
                // Values are read back under upper-case names, "DisableTaskmgr" as
                // "DISABLETASKMGR".
                Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("DISABLETASKMGR"));
                Assert.Equal(1, key.GetValue("DISABLETASKMGR"));
                Assert.Equal("about:blank", key.GetValue("START PAGE"));
                Assert.Equal(40000, key.GetValue("LARGE"));
            }
            // DWORD data that is not a number makes Write return false instead of throwing.
            Assert.False(reg.Write("Bad", "=x|DWORD"));

            Assert.True(reg.DeleteSubKeyTree());
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\UVKRuleTest"));
            // Deleting a tree that is already gone still returns true, and Read of a value in it
            // gives null.
            Assert.True(reg.DeleteSubKeyTree());
            Assert.Null(reg.Read("DisableTaskmgr"));
        }

        [Fact]
        public void DatesGetTwoDigitsAndDefinitionsAreCountedByTheirClosingTag()
        {
            UVKGlobals globals = new UVKGlobals();
            // fnTwoDigit pads a single digit with a leading zero, so "7" becomes "07" and "12"
            // stays as it is.
            Assert.Equal("07", globals.fnTwoDigit("7"));
            Assert.Equal("12", globals.fnTwoDigit("12"));

            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(file, Definitions);
            // Records are counted by their closing tags: Definitions has three "</Antivirus>"
            // lines and gives 3, and a missing file gives 0.
            Assert.Equal(3, globals.fnCountNumAntivirusDefinitionsInFile(file));
            Assert.Equal(0, globals.fnCountNumAntivirusDefinitionsInFile(file + ".missing"));
        }
    }
}
