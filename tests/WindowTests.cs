using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ETEmulator.Properties;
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

        /// <summary>
        /// Starts the built program under Mono from its folder with its own config and the given
        /// HOME, as the start command does, waits for the settings its launch saves, then ends it.
        /// Gives the user's config that the launch wrote. The program is taken from where it was
        /// built, not from the test host's shadow copy, which has no config beside it.
        /// </summary>
        static XDocument Launch(string home)
        {
            string exe = new Uri(typeof(Form1).Assembly.CodeBase).LocalPath, config = null;
            var old = new DateTime(2000, 1, 1);
            foreach (string f in Directory.GetFiles(home, "user.config", SearchOption.AllDirectories)) File.SetLastWriteTimeUtc(f, old);
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe) };
            start.EnvironmentVariables["HOME"] = home;
            using (Process program = Process.Start(start))
            {
                bool saved = FormHost.WaitFor(() => (config = Directory.GetFiles(home, "user.config", SearchOption.AllDirectories)
                    .FirstOrDefault(f => File.GetLastWriteTimeUtc(f) > old)) != null, 30000);
                Thread.Sleep(1000);
                if (!program.HasExited) program.Kill();
                program.WaitForExit();
                Assert.True(saved, "the launch saved no settings");
            }
            return XDocument.Load(config);
        }

        static string Saved(XDocument config, string name)
        {
            XElement setting = config.Descendants("setting").FirstOrDefault(s => (string)s.Attribute("name") == name);
            return setting == null ? null : setting.Element("value").Value;
        }

        [Fact]
        public void TheBuiltProgramKeepsTheSettingsItsLaunchSavesForTheNext()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            try
            {
                Launch(home);
                XDocument config = Launch(home);
                Assert.Equal((string)Settings.Default.Properties["logstr"].DefaultValue, Saved(config, "logstr"));
                Assert.Equal("0", Saved(config, "lastcommindex"));
            }
            finally
            {
                Directory.Delete(home, true);
            }
        }
    }
}
