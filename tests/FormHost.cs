using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ETEmulator.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ETEmulator.Tests
{
    /// <summary>
    /// Runs Form1 as Program runs it, on an STA thread with Application.Run, and reaches its parts
    /// by their field names. Mono's WinForms posts the completion of every BackgroundWorker to the
    /// thread that made its first control, so one such thread serves every window of the run. The
    /// settings it starts with are the defaults, on COM1, with the given Virtual port or none.
    /// Disposing stops the session, then closes the window.
    /// </summary>
    sealed class FormHost : IDisposable
    {
        static readonly Control ui = StartUiThread();
        public Form1 Form;

        static Control StartUiThread()
        {
            Control control = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public FormHost(string virtualPort = null)
        {
            Settings settings = Settings.Default;
            settings.lastcommindex = 0;
            settings.lastvirtualindex = Array.IndexOf(SerialPort.GetPortNames(), virtualPort);
            settings.AutoProduce = false;
            settings.AutoProgram = false;
            settings.showlog = true;
            settings.showemulator = true;
            var shown = new ManualResetEvent(false);
            ui.Invoke(new Action(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Form.Show();
            }));
            Assert.True(shown.WaitOne(30000), "the window did not open");
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public T Do<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Do(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>The Text of a control or a tool strip item, read on the window's thread.</summary>
        public string Text(string field)
        {
            return Do(() =>
            {
                object o = Get<object>(field);
                return o is ToolStripItem ? ((ToolStripItem)o).Text : ((Control)o).Text;
            });
        }

        public void Click(string field)
        {
            Do(() =>
            {
                object o = Get<object>(field);
                if (o is ToolStripItem) ((ToolStripItem)o).PerformClick();
                else ((Button)o).PerformClick();
            });
        }

        /// <summary>Calls a control's protected event raiser, as a real mouse or key event does.</summary>
        public void Raise(string field, string method, EventArgs e)
        {
            Do(() => typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Get<Control>(field), new object[] { e }));
        }

        public void WaitOnline()
        {
            Assert.True(WaitFor(() => Text("lbstatus") == "Device Connected"
                && Do(() => Get<GroupBox>("gb_emulator").Enabled), 10000), "the device did not come online");
        }

        public static bool WaitFor(Func<bool> done, int ms = 5000)
        {
            int end = Environment.TickCount + ms;
            while (!done())
            {
                if (Environment.TickCount - end > 0) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>Clicks Stop and tells whether the session ended, the button showing Start again.</summary>
        public bool Stop(int ms = 10000)
        {
            Click("btn_start");
            return WaitFor(() => Text("btn_start") == "Start", ms);
        }

        public void Dispose()
        {
            if (Text("btn_start") == "Stop") Stop(15000);
            Do(() => Form.Close());
        }
    }
}
