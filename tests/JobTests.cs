/*
 * Drives Form1 end to end through FormHost. Most tests open a Terminal first, so the
 * pseudo-terminal linked as COM1 exists before the window starts its session on it. Each test then
 * acts on the window and checks what reached the Terminal, what the window shows, the saved
 * settings and the daily log files. The using blocks dispose in reverse order, so the session is
 * stopped and the window closed before the terminal's port and socat pair go away. Fresh GUID text
 * keeps a check from matching lines that an earlier run wrote into the same day's log.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ETEmulator.Properties;
using Xunit;

namespace ETEmulator.Tests
{
    /// <summary>
    /// The jobs that talk to the terminal, through Form1 as Program runs it, with the test playing
    /// the terminal on the far end of COM1.
    /// </summary>
    public class JobTests
    {
        static byte[] Ascii(string s)
        {
            return Encoding.ASCII.GetBytes(s);
        }

        /// <summary>
        /// Reads the whole of today's log for a key: the file named by the current date under
        /// Utils.fullpath(key).
        /// </summary>
        static string Today(string key)
        {
            return File.ReadAllText(Path.Combine(Utils.fullpath(key), DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
        }

        /// <summary>The E3 payloads of a press: the key down, then the key up.</summary>
        static byte[][] Press(int key)
        {
            // Each payload is "E3" (0x45 0x33), 0x1C, the key code, then 1 for down or 0 for up;
            // the tests compare whole sequences of these in order.
            return new[] { new byte[] { 0x45, 0x33, 0x1c, (byte)key, 1 }, new byte[] { 0x45, 0x33, 0x1c, (byte)key, 0 } };
        }

        [Fact]
        public void LinkGoesOnlineOnAReplyAndOfflineWhenTheTerminalFallsSilent()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                Assert.Equal(Color.Green, h.Do(() => h.Get<ToolStripStatusLabel>("lbstatus").ForeColor));
                Assert.True(h.Do(() => h.Get<Button>("btn_setLog").Enabled && h.Get<ToolStripButton>("btn_setBaudRate").Enabled));
                // With Answer cleared the Terminal still counts link tests but no longer replies.
                // The window must then drop to "Device Check...." within WaitFor's default five
                // seconds and disable the controls that need the terminal.
                t.Answer = false;
                Assert.True(FormHost.WaitFor(() => h.Text("lbstatus") == "Device Check...."));
                Assert.False(h.Do(() => h.Get<GroupBox>("gb_emulator").Enabled || h.Get<Button>("btn_setLog").Enabled
                    || h.Get<ToolStripButton>("btn_setBaudRate").Enabled));
            }
        }

        [Fact]
        public void StopClosesThePortsAndStartOpensAndSavesTheChosenOne()
        {
            using (var com1 = new Terminal())
            using (var com2 = new Terminal("COM2"))
            using (var h = new FormHost())
            {
                h.WaitOnline();
                Assert.True(h.Stop());
                Assert.False(h.Get<SerialPort>("serialPort1").IsOpen);
                Assert.False(h.Do(() => h.Get<ToolStripButton>("btn_setBaudRate").Enabled));
                // Tests counts every "99" the Terminal has seen; if it is unchanged after a second
                // and a half, no link tests are being sent once stopped.
                int tests = com1.Tests;
                Thread.Sleep(1500);
                Assert.Equal(tests, com1.Tests);

                // Index 1 is expected to be COM2, since the check on com2.Tests requires the new
                // session to test that port.
                h.Do(() => h.Get<ToolStripComboBox>("combo_comms").SelectedIndex = 1);
                h.Click("btn_start");
                h.WaitOnline();
                Assert.Equal("Stop", h.Text("btn_start"));
                Assert.True(com2.Tests > 0);
                // Reload reads the stored settings back, so the check sees what Start saved rather
                // than the value held in memory.
                Settings.Default.Reload();
                Assert.Equal(1, Settings.Default.lastcommindex);
            }
        }

        [Fact]
        public void DeviceLogGoesToTheBoxWhileShownAndAlwaysToTheFile()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                string id = Guid.NewGuid().ToString("N");
                t.SendText("E2", "line " + id + "\r\n");
                Assert.True(FormHost.WaitFor(() => h.Text("tb_logs").Contains("line " + id)));
                Assert.Contains("line " + id, Today("_COM1"));

                // With the log box hidden, a device log starting with "app run: " is expected to
                // replace the screen box's text and stay out of the log box, yet still reach the
                // file.
                h.Do(() => h.Get<CheckBox>("cb_showlog").Checked = false);
                t.SendText("E2", "app run: " + id);
                Assert.True(FormHost.WaitFor(() => h.Text("tb_Screen") == "app run: " + id));
                Assert.DoesNotContain("app run", h.Text("tb_logs"));
                Assert.Contains("app run: " + id, Today("_COM1"));
            }
        }

        [Fact]
        public void ScreenTextIsAppendedAndAFormFeedClearsIt()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                // The two E7 texts are added to the screen rather than replacing each other; the
                // Chinese text crosses the link as GBK.
                t.SendText("E7", "余额");
                t.SendText("E7", " 12");
                Assert.True(FormHost.WaitFor(() => h.Text("tb_Screen") == "余额 12"));
                t.SendText("E7", "\f");
                Assert.True(FormHost.WaitFor(() => h.Text("tb_Screen") == ""));
            }
        }

        [Fact]
        public void KeypadButtonsSendTheirKeyOnPressAndRelease()
        {
            // Each button is paired with the key code its press must send.
            var buttons = new[] { Tuple.Create("btn_cancel", 0x92), Tuple.Create("btn_confirm", 0x91), Tuple.Create("btn_up", 0x82),
                Tuple.Create("btn_down", 0x81), Tuple.Create("btn_produce", 0x93), Tuple.Create("btn_f11", 0xA1) };
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                foreach (var b in buttons)
                {
                    // Calling the protected raisers takes the place of a real click, so each press
                    // sends down and up as two payloads: 12 for six buttons.
                    h.Raise(b.Item1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    h.Raise(b.Item1, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                }
                Assert.Equal(buttons.SelectMany(b => Press(b.Item2)), t.WaitFor("E3", 12));
            }
        }

        [Fact]
        public void KeysOnTheScreenBoxSendAKeyPress()
        {
            var keys = new[] { Keys.Left, Keys.Escape, Keys.Up, Keys.Down, Keys.A, Keys.Right, Keys.Enter, Keys.NumPad7 };
            // Eight keys but seven codes, so one key is expected to send nothing and seven presses
            // give 14 payloads. Left and Escape give 0x92, Up 0x81, Down 0x82, and NumPad7 the
            // character '7', 0x37.
            var codes = new[] { 0x92, 0x92, 0x81, 0x82, 0x91, 0x91, '7' };
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                foreach (var k in keys) h.Raise("tb_Screen", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(k));
                Assert.Equal(codes.SelectMany(c => Press(c)), t.WaitFor("E3", 14));
            }
        }

        [Fact]
        public void AutoProducePressesProduceAndAutoProgramItsKeyWhenProduceIsOff()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                h.Do(() => h.Get<CheckBox>("cb_AutoProduce").Checked = true);
                // Take(4) compares only the first two presses, since produce presses keep coming
                // while AutoProduce is on.
                Assert.Equal(Press(0x93).Concat(Press(0x93)), t.WaitFor("E3", 4).Take(4));
                h.Do(() => h.Get<CheckBox>("cb_AutoProduce").Checked = false);
                // AutoProgram is set on the settings object directly, not through a control.
                Settings.Default.AutoProgram = true;
                // The pause and Clear throw away produce presses still arriving, so the next four
                // payloads can only come from AutoProgram, which is expected to press 0xA0.
                Thread.Sleep(1100);
                t.Clear();
                Assert.Equal(Press(0xA0).Concat(Press(0xA0)), t.WaitFor("E3", 4).Take(4));
            }
        }

        [Fact]
        public void SetLogSavesAndSendsTheFilterThenAReboot()
        {
            string filter = "logto=1 emv=" + Guid.NewGuid().ToString("N");
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                h.Do(() => h.Get<TextBox>("tb_logstr").Text = filter);
                h.Click("btn_setLog");
                // Waiting for the E5 first ensures both frames are in; LastFrame then being E5
                // shows the filter went out before the reboot.
                t.WaitFor("E5", 1);
                // The filter travels as plain ASCII between two 0x1C separators, with no length
                // bytes.
                Assert.Equal(Ascii("E4\x1c" + filter + "\x1c"), t.Got("E4").Single());
                Assert.Equal("E5", Encoding.ASCII.GetString(t.LastFrame(), 7, 2));
                Settings.Default.Reload();
                Assert.Equal(filter, Settings.Default.logstr);
            }
        }

        [Fact]
        public void PlayerSendsEachNameAndSavesTheList()
        {
            string list = "a.mp3,b.mp3\r\nc.mp3";
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                h.Do(() => h.Get<TextBox>("tb_filelist").Text = list);
                h.Click("btn_player");
                // The expected names split the list at each comma, CR and LF. The CRLF therefore
                // leaves an empty name, which is sent too, so four E8 frames come for three files.
                var names = new[] { "a.mp3", "b.mp3", "", "c.mp3" };
                Assert.Equal(names.Select(n => Ascii("E8\x1c" + n + "\x1c")), t.WaitFor("E8", 4));
                Settings.Default.Reload();
                Assert.Equal(list, Settings.Default.tb_filelist);
            }
        }

        [Fact]
        public void SetBaudRateSendsTheIndexAndTheNextStartUsesItsRate()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                // Index 1 is expected to mean 460800 baud. The index goes out as E9 at once, but
                // the new rate only takes hold at the next Start, which is checked on both the
                // label and the port.
                h.Do(() => h.Get<ToolStripComboBox>("cb_btl").SelectedIndex = 1);
                h.Click("btn_setBaudRate");
                Assert.Equal(Ascii("E9\x1c" + "1\x1c"), t.WaitFor("E9", 1).Single());
                Assert.True(h.Stop());
                h.Click("btn_start");
                h.WaitOnline();
                Assert.Equal("BauRate:460800", h.Text("lb_BaudRate"));
                Assert.Equal(460800, h.Get<SerialPort>("serialPort1").BaudRate);
            }
        }

        [Fact]
        public void ReBootSendsE5()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                h.Click("btn_reset");
                Assert.Equal(Ascii("E5\x1c"), t.WaitFor("E5", 1).Single());
            }
        }

        [Fact]
        public void CountersAddTheFramesBytesLeavingOutLinkTestsAndLogThem()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                h.WaitOnline();
                // Reboot sends one three-byte payload, "E5" and 0x1C. The sent counter then shows
                // 3, so it counts payload bytes and none from the link tests sent since going
                // online.
                h.Click("btn_reset");
                Assert.True(FormHost.WaitFor(() => h.Text("tb_datainfo") == "S:3 R:0"));
                t.SendText("E2", "x");
                // a nine-byte frame around "E2", 0x1C, two length bytes and one byte of text
                Assert.True(FormHost.WaitFor(() => h.Text("tb_datainfo") == "S:3 R:15"));
                // The sent payload appears in hex after "> " in the SerialPort log.
                Assert.Contains("> 45351C", Today("SerialPort"));
            }
        }

        [Fact]
        public void ShowEmnlatorHidesThePanelAndCtrlASelectsTheLog()
        {
            using (var t = new Terminal())
            using (var h = new FormHost())
            {
                // These checks need no live link, so the test does not wait for one.
                h.Do(() => h.Get<CheckBox>("cb_Emulator").Checked = false);
                Assert.True(h.Do(() => h.Get<SplitContainer>("splitContainer1").Panel2Collapsed));
                h.Do(() => h.Get<CheckBox>("cb_Emulator").Checked = true);
                Assert.False(h.Do(() => h.Get<SplitContainer>("splitContainer1").Panel2Collapsed));

                h.Do(() => h.Get<TextBox>("tb_logs").Text = "some log");
                // Ctrl+A is expected to select all eight characters of "some log".
                h.Raise("tb_logs", "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(8, h.Do(() => h.Get<TextBox>("tb_logs").SelectionLength));
            }
        }

        [Fact]
        public void VirtualPortBytesGoToTheDeviceAndTheDevicesComeBack()
        {
            // The first /dev/ttyUSB number with no file names the pair's near end. FormHost looks
            // that name up in SerialPort.GetPortNames to make it the Virtual port, so it must be a
            // name that list reports.
            int n = 0;
            while (File.Exists("/dev/ttyUSB" + n)) n++;
            using (var t = new Terminal())
            using (var virtualPair = new NullModem("/dev/ttyUSB" + n))
            using (var h = new FormHost(virtualPair.Near))
            using (var pc = new SerialPort(virtualPair.Far, 115200) { ReadTimeout = 5000 })
            {
                h.WaitOnline();
                // pc plays the software on the far end of the virtual pair.
                pc.Open();
                pc.Write("hello");
                // Bytes read from the virtual port reach the terminal as E6, preceded by length
                // bytes 0x00 0x05.
                Assert.Equal(Ascii("E6\x1c\x00\x05hello"), t.WaitFor("E6", 1).Single());

                t.SendLL("E6", Ascii("world"));
                var got = new byte[5];
                // Read can return fewer bytes than asked, so it loops until all five are in;
                // ReadTimeout turns a hang into an exception after five seconds.
                for (int i = 0; i < 5; ) i += pc.Read(got, i, 5 - i);
                Assert.Equal(Ascii("world"), got);
                // The Virtual log writes the bytes from the virtual port after "> " and those
                // written to it after "< ", both as hex of "hello" and "world".
                Assert.Contains("> 68656C6C6F", Today("Virtual"));
                Assert.Contains("< 776F726C64", Today("Virtual"));
            }
        }

        [Fact]
        public void LogDirectoryOpensTheDeviceLogFolderWithExplorer()
        {
            // A shell script named explorer.exe is put first on PATH and records its arguments in
            // a file, so the test sees what the program launched without opening a file browser.
            string bin = Path.Combine(Path.GetTempPath(), "explorer-" + Guid.NewGuid().ToString("N"));
            string args = Path.Combine(bin, "args");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$@\" > " + args + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var h = new FormHost())
                {
                    h.Click("btn_opendir");
                    // echo ends its output with a newline, so a file ending in one has been
                    // written in full.
                    Assert.True(FormHost.WaitFor(() => File.Exists(args) && File.ReadAllText(args).EndsWith("\n")));
                    Assert.Equal(Utils.fullpath("_COM1"), File.ReadAllText(args).Trim());
                }
            }
            finally
            {
                // PATH is process-wide and the tests share the process, so it is restored, and the
                // script removed, even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }
    }
}
