/*
 * Connects a device on one serial port, and optionally a second "virtual" serial port, to a form
 * that shows the device's log and screen text and sends it simulated key presses. Form1_Load
 * creates the port wrappers, fills the port lists and calls start, which saves the selections and
 * runs backgroundWorker1 with the device and virtual port names. The worker opens the ports and
 * then loops: it forwards bytes read from the virtual port to the device behind a two-byte length
 * header, and it reads and dispatches device packets through recvLogPacket. When nothing moves in
 * either direction, it calls autoactions for the heartbeat and automatic keys. recvLogPacket and
 * autoactions share deviceonline and commtesttick: a comm-test packet marks the device online, and
 * more than 1200 ms without any packet marks it offline. The worker changes controls only through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO.Ports;
using ETEmulator.Properties;
using System.Diagnostics;

namespace ETEmulator
{
    public partial class Form1 : Form, ISerialPortHelper
    {

        /// <summary>
        /// Wraps serialPortvirtual; the worker loop reads bytes from it to forward them to the
        /// device.
        /// </summary>
        SerialPortHelper vport;
        /// <summary>
        /// Wraps serialPort1 and carries all device traffic: packet reads, SendData commands,
        /// simulated keys and the send and receive totals.
        /// </summary>
        SerialPortET etport;
        /// <summary>
        /// Set by recvLogPacket on a comm-test packet, cleared by autoactions on timeout and on
        /// each port open; it gates the automatic keys and the single enablebutton(true) call.
        /// </summary>
        bool deviceonline = false;
        /// <summary>
        /// Environment.TickCount when the last packet of any kind arrived from the device.
        /// </summary>
        int commtesttick = 0;
        /// <summary>
        /// TickCount of the last once-a-second step in autoactions.
        /// </summary>
        int ticklast = 0;
        private Dictionary<string, byte> controlKeys = new Dictionary<string, byte>();
        public Form1()
        {
            InitializeComponent();
            this.Text = this.Text + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            vport.Dispose();
            etport.Dispose();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // lastBaudRate is reset to 0 before it is used, so the baud list always starts on
            // 115200 whatever value was saved.
            Settings.Default.lastBaudRate = 0;
            cb_btl.SelectedIndex = Settings.Default.lastBaudRate;
            vport = new SerialPortHelper(serialPortvirtual);
            etport = new SerialPortET(serialPort1);
            etport.setLog(this);
            // Offers COM1 to COM99 for the device whether or not they exist, while the virtual
            // list holds only the names the system reports.
            for (int i = 1; i < 100; i++)
            {
                combo_comms.Items.Add(string.Format("COM{0}", i));
            }
            combo_comms.SelectedIndex = Settings.Default.lastcommindex;
            cb_vserialport.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            // A saved virtual index is applied only while it is inside the list; otherwise nothing
            // is selected and start passes "", which the worker treats as no virtual port.
            if (cb_vserialport.Items.Count > Settings.Default.lastvirtualindex)
            {
                cb_vserialport.SelectedIndex = Settings.Default.lastvirtualindex;
            }
            etport.OnTotalchange += new totalchange(etport_OnTotalchange);
            start();
        }

        void etport_OnTotalchange(SerialPortET pet)
        {
            refreshtotal();
        }

        /// <summary>
        /// Saves the port choices and locks both combos before the worker runs, so the names can't
        /// change mid-session; combo_comms must have a selection.
        /// </summary>
        private void start()
        {
            btn_start.Text = "Stop";
            Settings.Default.lastcommindex = combo_comms.SelectedIndex;
            Settings.Default.lastvirtualindex = cb_vserialport.SelectedIndex;
            cb_vserialport.Enabled = false;
            combo_comms.Enabled = false;
            Settings.Default.Save();
            string vComm = "";
            if (cb_vserialport.SelectedItem != null)
            {
                vComm = cb_vserialport.SelectedItem.ToString();
            }
            backgroundWorker1.RunWorkerAsync(new string[] { combo_comms.SelectedItem.ToString(), vComm });
        }
        private void btn_start_Click(object sender, EventArgs e)
        {
            // The button text is the state: "Start" launches a session; any other text asks for
            // cancellation and disables the button until RunWorkerCompleted re-enables it, because
            // the worker sees the request only between loop steps and after its one-second pause.
            if (btn_start.Text == "Start")
            {
                start();
            }
            else
            {
                backgroundWorker1.CancelAsync();
                btn_start.Text = "Stoping";

                btn_start.Enabled = false;
            }
        }


        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btn_start.Text = "Start";
            btn_start.Enabled = true;
            cb_vserialport.Enabled = true;
            combo_comms.Enabled = true;
            // After stopping, the emulator, log and baud-rate controls stay disabled until a new
            // session sees the device.
            gb_emulator.Enabled = false;

            btn_setLog.Enabled = false;
            btn_setBaudRate.Enabled = false;
        }

        /// <summary>
        /// Any exception from Invoke is swallowed, so a failed status update never ends the worker
        /// loop.
        /// </summary>
        private void showlog(string msg, Color c)
        {
            try
            {
                this.Invoke(new Action(() => {
                    lbstatus.Text = msg;
                    lbstatus.ForeColor = c;
                }));
            }
            catch { }
        }
        private void showlog(string msg)
        {
            showlog(msg, ForeColor);
        }
        /// <summary>
        /// Log text is appended only while Show Log is checked, but a message starting with "app
        /// run:" replaces the screen text either way.
        /// </summary>
        public void ProcDevLog(string msg)
        {

            tb_logs.Invoke(new Action(() =>
            {
                if (cb_showlog.Checked)
                {
                    tb_logs.AppendText(msg);
                }
                if (msg.StartsWith("app run:"))
                {
                    tb_Screen.Text = msg;
                }
            }));
        }



        /// <summary>
        /// Reads at most one packet. Any packet refreshes commtesttick, but only a comm-test packet
        /// enables the controls; returning the packet or null lets the worker tell an idle pass
        /// from a busy one.
        /// </summary>
        LogPacket recvLogPacket()
        {
            LogPacket lp = etport.ReadLogPacket(0);
            if (lp != null)
            {
                commtesttick = Environment.TickCount;
                LogPacket.Func lc = lp.getFunc();
                if (lc == LogPacket.Func.ProcCommTest)
                {
                    showlog("Device Connected", Color.Green);
                    // enablebutton runs only on the change from offline to online, not on every
                    // comm test.
                    if (!deviceonline)
                    {
                        enablebutton(true);
                        deviceonline = true;
                    }
                }
                else if (lc == LogPacket.Func.ProcDevLog) //设备日志
                {
                    string ll = lp.getLLStr();
                    Utils.Log(ll, "_"+serialPort1.PortName);
                    ProcDevLog(ll);
                }
                else if (lc == LogPacket.Func.ProcShowMsg)
                {
                    string msg = lp.getLLStr();
                    
                    tb_Screen.Invoke(new Action(() =>
                    {
                        // A form-feed message clears the emulated screen; any other text is
                        // appended to it.
                        if (msg == "\f")
                        {
                            tb_Screen.Text = "";
                        }
                        else
                        {
                            tb_Screen.Text += msg;
                        }
                    }));
                }
                else if (lc == LogPacket.Func.ProcSimuUart)//虚拟串口数据
                {
                    // Data the device sends for the virtual port is logged and written to that
                    // port as-is.
                    byte[] ll = lp.getLLBytes();
                    Utils.Log("< " + Utils.BytesToHexString(ll), "Virtual");
                    serialPortvirtual.Write(ll, 0, ll.Length);
                }
            }
            return lp;
        }

        private void refreshtotal()
        {
            this.statusStrip1.Invoke(new Action(() =>
            {
                tb_datainfo.Text = string.Format("S:{0} R:{1}", etport.totalsend, etport.totalrecv);
            }));
        }
        private void enablebutton(bool enable)
        {

            this.Invoke(new Action(() =>
            {
                gb_emulator.Enabled = enable;
                btn_setLog.Enabled = enable;
                btn_setBaudRate.Enabled = enable;
            }));
        }

        /// <summary>
        /// Runs only on idle passes. Example: last packet at tick 10000 and now 11300 gives 1300
        /// &gt; 1200, so the device is marked offline and the controls are disabled again on every
        /// idle pass until a packet arrives. Once per 1000 ms it sends a test and, while online,
        /// presses and releases key 0x13 if AutoProduce is set, else 0x20 if AutoProgram is set.
        /// </summary>
        void autoactions()
        {
            if (Environment.TickCount - commtesttick > 1200)
            {
                deviceonline = false;
                showlog("Device Check....", Color.Blue);
                enablebutton(false);
            }
            if (Environment.TickCount - ticklast > 1000)
            {
                etport.SendTest();
                if (deviceonline)
                {
                    if (Settings.Default.AutoProduce)
                    {
                        int key = etport.GetControlKey(0x13);
                        etport.DownSimuKey(key);
                        etport.UpSimuKey(key);
                    }
                    else if (Settings.Default.AutoProgram)
                    {
                        int key = etport.GetControlKey(0x20);
                        etport.DownSimuKey(key);
                        etport.UpSimuKey(key);
                    }


                }
                ticklast = Environment.TickCount;
            }
        }
        /// <summary>
        /// The outer loop reopens the ports after any exception or after the device port closes,
        /// pausing one second each time, until cancellation is requested.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The first two bytes are kept for the length header, and up to 1024 payload bytes are
            // read from index 2.
            byte[] buf = new byte[1024 + 2];
            while (!backgroundWorker1.CancellationPending)
            {
                try
                {
                    string[] parm = e.Argument as string[];
                    int baudRate = 115200;
                    // The baud rate comes from the combo on the UI thread: index 1 gives 460800
                    // and any other index gives 115200.
                    this.Invoke(new Action(()=> {
                        if (cb_btl.SelectedIndex == 1)
                            baudRate = 460800;
                        lb_BaudRate.Text = string.Format("BauRate:{0}", baudRate);
                    }));
                    serialPort1.PortName = parm[0];
                    serialPort1.Open();
                    serialPort1.BaudRate =baudRate;

                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    etport.totalrecv = 0;
                    etport.totalsend = 0;

                    // The virtual port is optional; if it fails to open, the error is ignored and
                    // the device session goes on without it.
                    if (!string.IsNullOrEmpty(parm[1]))
                    {
                        try
                        {
                            serialPortvirtual.PortName = parm[1];
                            serialPortvirtual.Open();
                            serialPortvirtual.BaudRate = baudRate;
                            serialPortvirtual.DiscardOutBuffer();
                            serialPortvirtual.DiscardInBuffer();
                        }
                        catch { }
                    }
                    // Buffers and totals are reset, and the device counts as offline until its
                    // first comm test on this connection.
                    etport.CleanBuffer();
                    vport.CleanBuffer();
                    deviceonline = false;
                    enablebutton(false);
                    showlog("SerialPort Open successfully", Color.Blue);
                    while (!backgroundWorker1.CancellationPending)
                    {
                        if (!serialPort1.IsOpen) break;
                        int recv = vport.Read(buf, 2, buf.Length - 2);
                        if (recv > 0)
                        {
                            // recv is written as four decimal digits, e.g. 300 becomes "0300", and
                            // HexStringToBytes turns that string into the two header bytes.
                            string hexstr = string.Format("{0:D4}", recv);
                            byte[] hex = Utils.HexStringToBytes(hexstr);
                            buf[0] = hex[0];
                            buf[1] = hex[1];
                            Utils.Log("> " + Utils.BytesToHexString(buf, 2, recv), "Virtual");
                            // Sends the header plus the payload, recv + 2 bytes, as command E6.
                            etport.SendData("E6", buf, 0, recv + 2);
                        }
                        var dp = recvLogPacket();
                        // The worker sleeps only when no data moved either way, so steady traffic
                        // is handled without delay.
                        if (dp == null && recv == 0)
                        {
                            autoactions();
                            System.Threading.Thread.Sleep(20);
                        }
                    }
                }
                catch (Exception ee) { Utils.Log(ee.StackTrace,"Error");  showlog(ee.Message, Color.Red); }
                // Each close is wrapped on its own, so a failure closing one port still lets the
                // other be closed.
                try
                {
                    serialPortvirtual.Close();
                }
                catch { }
                try
                {
                    serialPort1.Close();
                }
                catch { }
                System.Threading.Thread.Sleep(1000);
            }
        }

        public void log(string msg)
        {

        }

        /// <summary>
        /// Lets ISerialPortHelper callers see that the worker has been asked to stop.
        /// </summary>
        public bool isCancel()
        {
            return backgroundWorker1.CancellationPending;
        }

        private void cb_Emulator_CheckedChanged(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = !cb_Emulator.Checked;
            
        }

        private void btn_opendir_Click(object sender, EventArgs e)
        {
            // Uses the same "_" plus port-name suffix that recvLogPacket logs under.
            string fullpath = Utils.fullpath("_"+serialPort1.PortName);
            Process.Start("explorer.exe", fullpath);
        }

        private void btn_setLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves settings, including the bound log text, then sends that text with E4
                // followed by E5, the same command ReBoot sends.
                Settings.Default.Save();
                etport.SendData("E4", tb_logstr.Text);
                etport.SendData("E5");
            }
            catch (Exception ee) { showlog(ee.Message, Color.Red); }
        }

        /// <summary>
        /// Expects a Tag such as "0x12": the first two characters are dropped and "12" is parsed as
        /// hex, giving 18, which is then passed to etport.GetControlKey.
        /// </summary>
        int GetControlKey(object button)
        {
            Button b = button as Button;
            string tag = b.Tag.ToString();
            tag = tag.Substring(2);
            byte code = byte.Parse(tag, System.Globalization.NumberStyles.HexNumber);
            return etport.GetControlKey(code);
        }

        /// <summary>
        /// Down on mouse-down and up on mouse-up, so holding the button holds the key.
        /// </summary>
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            etport.DownSimuKey(GetControlKey(sender));
        }

        private void btn_MouseUp(object sender, MouseEventArgs e)
        {
            etport.UpSimuKey(GetControlKey(sender));
        }

        /// <summary>
        /// Arrows, Escape and Enter map through etport.GetControlKey; number-pad digits map
        /// straight to character codes, e.g. NumPad7 gives '0' + 7 = 55; any other key gives -1.
        /// </summary>
        int KeyCode2DeviceKey(Keys kc)
        {

            if (kc == Keys.Left || kc == Keys.Escape) return etport.GetControlKey(0x12);
            if (kc == Keys.Up) return etport.GetControlKey(0x01);
            if (kc == Keys.Down) return etport.GetControlKey(0x02);
            if (kc == Keys.Right || kc == Keys.Enter) return etport.GetControlKey(0x11);
            if (kc >= Keys.NumPad0 && kc <= Keys.NumPad9) return '0' + (kc - Keys.NumPad0);
            return -1;
        }

        private void tb_logs_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void tb_Screen_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
                // Each recognised key sends a full press and release; other keys are left to the
                // text box.
                int key = KeyCode2DeviceKey(e.KeyCode);
            if (key != -1)
            {
                etport.DownSimuKey(key);
                etport.UpSimuKey(key);
                e.IsInputKey = false;
            }
            
        }

        private void btn_player_Click(object sender, EventArgs e)
        {
            string str = tb_filelist.Text;
            // Split keeps empty entries, so "a\r\nb" yields "a", "", "b", and each one, including
            // the empty one, is sent as its own E8 command.
            string[] fns = str.Split(new char[] { ',', '\r', '\n' });
            if (fns.Length > 0)
            {
                foreach (var f in fns)
                { 
                    etport.SendData("E8", f);
                }
                Settings.Default.Save();
            }

        }



        private void btn_setBaudRate_Click(object sender, EventArgs e)
        {
            // The index is sent, not the rate: choosing 460800 sends "1". The local port takes the
            // new rate only when the worker next opens it.
            Settings.Default.lastBaudRate = cb_btl.SelectedIndex;
            etport.SendData("E9", string.Format("{0}", Settings.Default.lastBaudRate));
        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            etport.SendData("E0","02");
        }

        private void tb_logs_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all the log text.
            if (e.Control && e.KeyCode == Keys.A)
            {
                (sender as TextBox).SelectAll();
            }
        }

        private void btn_reset_Click(object sender, EventArgs e)
        {
            etport.SendData("E5");
        }
    }
}
