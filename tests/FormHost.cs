using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ETEmulator.Tests
{
    /// <summary>
    /// Runs Form1 as Program runs it, with Application.Run on its own STA thread, and reaches its
    /// parts by their field names. Disposing stops the session, then closes the window.
    /// </summary>
    sealed class FormHost : IDisposable
    {
        public Form1 Form;
        readonly Thread thread;

        public FormHost()
        {
            var shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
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

        public void Dispose()
        {
            Do(() =>
            {
                var start = Get<ToolStripButton>("btn_start");
                if (start.Text == "Stop") start.PerformClick();
            });
            WaitFor(() => Text("btn_start") == "Start", 15000);
            Do(() => Form.Close());
            thread.Join(10000);
        }
    }
}
