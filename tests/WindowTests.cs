using System;
using System.Windows.Forms;
using Xunit;

namespace ETEmulator.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WindowOpensWithItsResourcesAndVersionedTitle()
        {
            using (var host = new FormHost())
            {
                Assert.Equal("ETEnumlator " + typeof(Form1).Assembly.GetName().Version, host.Do(() => host.Form.Text));
                Assert.NotNull(host.Do(() => host.Form.Icon));
                Assert.NotNull(host.Do(() => host.Get<ToolStripButton>("btn_start").Image));
                Assert.True(host.Do(() => host.Form.Visible));
            }
        }
    }
}
