using System.Windows.Forms;
using AxOPTSHOLDLib;
using Xunit;

namespace UltimateVK.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void DialogHelperCallsNeedTheAttachedControl()
        {
            // No COM control attaches under Mono, so every call meets the wrapper's own guard.
            using (AxHtmlDlgHelper helper = new AxHtmlDlgHelper())
            {
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => helper.openfiledlg());
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => helper.getCharset("Arial"));
            }
        }
    }
}
