/*
 * Checks the licence prompt on a start after the first one, and the purchase link. The first Form1
 * after FreshStart is a first run and leaves its settings behind, so constructing the second one
 * opens License. The answer function fills in the owner and a code and posts a click on Register.
 * The refused code is counted in the settings, and the Purchase dialog follows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UltimateVK.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void ALaterStartAsksForTheLicenceAndARefusedCodeIsCountedAndShowsPurchase()
        {
            Fixture.FreshStart();
            // This construction is the first run, which asks for no licence; the one below then
            // does.
            using (new DialogAnswerer(DialogResult.OK))
                new Form1().Dispose();

            using (DialogAnswerer dialogs = new DialogAnswerer(f =>
            {
                if (!(f is License)) return DialogResult.OK;
                ((TextBox)Fixture.Get(f, "txtOwner")).Text = "Owner";
                ((TextBox)Fixture.Get(f, "txtCode")).Text = "ANY-CODE-1234";
                // The click is posted with BeginInvoke so that it runs in the License dialog's own
                // message loop once the dialog is showing; the function returns None for it and OK
                // for every other form.
                f.BeginInvoke(new MethodInvoker(((Button)Fixture.Get(f, "btnXPRegister")).PerformClick));
                return DialogResult.None;
            }))
            {
                Form1 second = new Form1();
                // Both dialogs open during the constructor: License first, then Purchase after the
                // refusal.
                Assert.Equal(new[] { "License", "Purchase" }, dialogs.Titles.ToArray());
                // The wrong-entry counter is "1" after one refused code, and CheckSum stays "0".
                Assert.Equal("1", Registry.GetValue(@"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK", "numtimeslicenseenterredwrong", null));
                Assert.Equal("0", Registry.GetValue(@"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK", "CheckSum", null));
                second.Dispose();
            }
            // The refusal asked the application to exit; that request is taken here, so that it
            // does not end the next test's dialogs.
            Application.DoEvents();
        }

        [Fact]
        public void PurchaseMenuOpensTheShopInTheBrowser()
        {
            Fixture.FreshStart();
            string log = Path.Combine(Environment.CurrentDirectory, "iexplore.log");
            File.Delete(log);
            using (new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                form.Show();
                ((ToolStripMenuItem)Fixture.Get(form, "purchaseUVKFullNonTrialVersionToolStripMenuItem")).PerformClick();
                // LogLines waits up to about 5 s for iexplore.log in the working directory; its
                // single line is the address the menu item opened.
                Assert.Equal(new[] { "http://shop.lansatix.example/Ultimate-Virus-Killer-00000001.htm" }, Fixture.LogLines(log, 1));
                form.Close();
                form.Dispose();
            }
        }
    }
}
