namespace ETEmulator
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.combo_comms = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cb_vserialport = new System.Windows.Forms.ToolStripComboBox();
            this.btn_start = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cb_btl = new System.Windows.Forms.ToolStripComboBox();
            this.btn_setBaudRate = new System.Windows.Forms.ToolStripButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tb_datainfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.lb_BaudRate = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.tb_logstr = new System.Windows.Forms.TextBox();
            this.cb_Emulator = new System.Windows.Forms.CheckBox();
            this.cb_showlog = new System.Windows.Forms.CheckBox();
            this.btn_opendir = new System.Windows.Forms.Button();
            this.btn_setLog = new System.Windows.Forms.Button();
            this.tb_logs = new System.Windows.Forms.TextBox();
            this.gb_emulator = new System.Windows.Forms.GroupBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.tb_filelist = new System.Windows.Forms.TextBox();
            this.btn_player = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tb_Screen = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_f11 = new System.Windows.Forms.Button();
            this.btn_produce = new System.Windows.Forms.Button();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.btn_down = new System.Windows.Forms.Button();
            this.btn_up = new System.Windows.Forms.Button();
            this.cb_AutoProduce = new System.Windows.Forms.CheckBox();
            this.serialPortvirtual = new System.IO.Ports.SerialPort(this.components);
            this.btn_reset = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.gb_emulator.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.combo_comms,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.cb_vserialport,
            this.btn_start,
            this.toolStripSeparator2,
            this.cb_btl,
            this.btn_setBaudRate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(880, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(47, 22);
            this.toolStripLabel2.Text = "Device:";
            // 
            // combo_comms
            // 
            this.combo_comms.Name = "combo_comms";
            this.combo_comms.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(53, 22);
            this.toolStripLabel1.Text = "Virtual:";
            // 
            // cb_vserialport
            // 
            this.cb_vserialport.Name = "cb_vserialport";
            this.cb_vserialport.Size = new System.Drawing.Size(121, 25);
            // 
            // btn_start
            // 
            this.btn_start.Image = ((System.Drawing.Image)(resources.GetObject("btn_start.Image")));
            this.btn_start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_start.Name = "btn_start";
            this.btn_start.Size = new System.Drawing.Size(55, 22);
            this.btn_start.Text = "Start";
            this.btn_start.Click += new System.EventHandler(this.btn_start_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // cb_btl
            // 
            this.cb_btl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_btl.Items.AddRange(new object[] {
            "115200",
            "460800"});
            this.cb_btl.Name = "cb_btl";
            this.cb_btl.Size = new System.Drawing.Size(121, 25);
            // 
            // btn_setBaudRate
            // 
            this.btn_setBaudRate.Enabled = false;
            this.btn_setBaudRate.Image = ((System.Drawing.Image)(resources.GetObject("btn_setBaudRate.Image")));
            this.btn_setBaudRate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_setBaudRate.Name = "btn_setBaudRate";
            this.btn_setBaudRate.Size = new System.Drawing.Size(91, 22);
            this.btn_setBaudRate.Text = "SetBaudRate";
            this.btn_setBaudRate.Click += new System.EventHandler(this.btn_setBaudRate_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbstatus,
            this.tb_datainfo,
            this.lb_BaudRate});
            this.statusStrip1.Location = new System.Drawing.Point(0, 421);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(880, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lbstatus
            // 
            this.lbstatus.Name = "lbstatus";
            this.lbstatus.Size = new System.Drawing.Size(17, 17);
            this.lbstatus.Text = "  ";
            // 
            // tb_datainfo
            // 
            this.tb_datainfo.Name = "tb_datainfo";
            this.tb_datainfo.Size = new System.Drawing.Size(41, 17);
            this.tb_datainfo.Text = "      ";
            // 
            // lb_BaudRate
            // 
            this.lb_BaudRate.Name = "lb_BaudRate";
            this.lb_BaudRate.Size = new System.Drawing.Size(53, 17);
            this.lb_BaudRate.Text = "BauRate:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gb_emulator);
            this.splitContainer1.Size = new System.Drawing.Size(880, 396);
            this.splitContainer1.SplitterDistance = 505;
            this.splitContainer1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(505, 396);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log";
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.Location = new System.Drawing.Point(3, 17);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.splitContainer5);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.tb_logs);
            this.splitContainer4.Size = new System.Drawing.Size(499, 376);
            this.splitContainer4.SplitterDistance = 55;
            this.splitContainer4.TabIndex = 9;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.tb_logstr);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.cb_Emulator);
            this.splitContainer5.Panel2.Controls.Add(this.cb_showlog);
            this.splitContainer5.Panel2.Controls.Add(this.btn_opendir);
            this.splitContainer5.Panel2.Controls.Add(this.btn_setLog);
            this.splitContainer5.Size = new System.Drawing.Size(499, 55);
            this.splitContainer5.SplitterDistance = 303;
            this.splitContainer5.TabIndex = 0;
            // 
            // tb_logstr
            // 
            this.tb_logstr.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::ETEmulator.Properties.Settings.Default, "logstr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_logstr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_logstr.Location = new System.Drawing.Point(0, 0);
            this.tb_logstr.Multiline = true;
            this.tb_logstr.Name = "tb_logstr";
            this.tb_logstr.Size = new System.Drawing.Size(303, 55);
            this.tb_logstr.TabIndex = 0;
            this.tb_logstr.Text = global::ETEmulator.Properties.Settings.Default.logstr;
            // 
            // cb_Emulator
            // 
            this.cb_Emulator.AutoSize = true;
            this.cb_Emulator.Checked = global::ETEmulator.Properties.Settings.Default.showemulator;
            this.cb_Emulator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Emulator.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::ETEmulator.Properties.Settings.Default, "showemulator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cb_Emulator.Location = new System.Drawing.Point(86, 34);
            this.cb_Emulator.Name = "cb_Emulator";
            this.cb_Emulator.Size = new System.Drawing.Size(102, 16);
            this.cb_Emulator.TabIndex = 3;
            this.cb_Emulator.Text = "Show Emnlator";
            this.cb_Emulator.UseVisualStyleBackColor = true;
            this.cb_Emulator.CheckedChanged += new System.EventHandler(this.cb_Emulator_CheckedChanged);
            // 
            // cb_showlog
            // 
            this.cb_showlog.AutoSize = true;
            this.cb_showlog.Checked = global::ETEmulator.Properties.Settings.Default.showlog;
            this.cb_showlog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_showlog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::ETEmulator.Properties.Settings.Default, "showlog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cb_showlog.Location = new System.Drawing.Point(3, 34);
            this.cb_showlog.Name = "cb_showlog";
            this.cb_showlog.Size = new System.Drawing.Size(72, 16);
            this.cb_showlog.TabIndex = 2;
            this.cb_showlog.Text = "Show Log";
            this.cb_showlog.UseVisualStyleBackColor = true;
            // 
            // btn_opendir
            // 
            this.btn_opendir.Location = new System.Drawing.Point(86, 5);
            this.btn_opendir.Name = "btn_opendir";
            this.btn_opendir.Size = new System.Drawing.Size(102, 23);
            this.btn_opendir.TabIndex = 1;
            this.btn_opendir.Text = "Log Directory";
            this.btn_opendir.UseVisualStyleBackColor = true;
            this.btn_opendir.Click += new System.EventHandler(this.btn_opendir_Click);
            // 
            // btn_setLog
            // 
            this.btn_setLog.Enabled = false;
            this.btn_setLog.Location = new System.Drawing.Point(3, 5);
            this.btn_setLog.Name = "btn_setLog";
            this.btn_setLog.Size = new System.Drawing.Size(77, 23);
            this.btn_setLog.TabIndex = 0;
            this.btn_setLog.Text = "Set Log";
            this.btn_setLog.UseVisualStyleBackColor = true;
            this.btn_setLog.Click += new System.EventHandler(this.btn_setLog_Click);
            // 
            // tb_logs
            // 
            this.tb_logs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_logs.Location = new System.Drawing.Point(0, 0);
            this.tb_logs.Multiline = true;
            this.tb_logs.Name = "tb_logs";
            this.tb_logs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_logs.Size = new System.Drawing.Size(499, 317);
            this.tb_logs.TabIndex = 8;
            this.tb_logs.DoubleClick += new System.EventHandler(this.tb_logs_DoubleClick);
            this.tb_logs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_logs_KeyDown);
            // 
            // gb_emulator
            // 
            this.gb_emulator.Controls.Add(this.splitContainer3);
            this.gb_emulator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_emulator.Enabled = false;
            this.gb_emulator.Location = new System.Drawing.Point(0, 0);
            this.gb_emulator.Name = "gb_emulator";
            this.gb_emulator.Size = new System.Drawing.Size(371, 396);
            this.gb_emulator.TabIndex = 0;
            this.gb_emulator.TabStop = false;
            this.gb_emulator.Text = "Emulator";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(3, 17);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.tb_filelist);
            this.splitContainer3.Panel1.Controls.Add(this.btn_player);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer3.Size = new System.Drawing.Size(365, 376);
            this.splitContainer3.SplitterDistance = 80;
            this.splitContainer3.TabIndex = 1;
            // 
            // tb_filelist
            // 
            this.tb_filelist.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::ETEmulator.Properties.Settings.Default, "tb_filelist", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_filelist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_filelist.Location = new System.Drawing.Point(0, 0);
            this.tb_filelist.Multiline = true;
            this.tb_filelist.Name = "tb_filelist";
            this.tb_filelist.Size = new System.Drawing.Size(310, 80);
            this.tb_filelist.TabIndex = 1;
            this.tb_filelist.Text = global::ETEmulator.Properties.Settings.Default.tb_filelist;
            // 
            // btn_player
            // 
            this.btn_player.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_player.Location = new System.Drawing.Point(310, 0);
            this.btn_player.Name = "btn_player";
            this.btn_player.Size = new System.Drawing.Size(55, 80);
            this.btn_player.TabIndex = 0;
            this.btn_player.Text = "Player";
            this.btn_player.UseVisualStyleBackColor = true;
            this.btn_player.Click += new System.EventHandler(this.btn_player_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tb_Screen);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer2.Size = new System.Drawing.Size(365, 292);
            this.splitContainer2.SplitterDistance = 214;
            this.splitContainer2.TabIndex = 0;
            // 
            // tb_Screen
            // 
            this.tb_Screen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_Screen.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_Screen.Location = new System.Drawing.Point(0, 0);
            this.tb_Screen.Multiline = true;
            this.tb_Screen.Name = "tb_Screen";
            this.tb_Screen.ReadOnly = true;
            this.tb_Screen.Size = new System.Drawing.Size(365, 214);
            this.tb_Screen.TabIndex = 0;
            this.tb_Screen.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tb_Screen_PreviewKeyDown);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.btn_cancel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_f11, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_produce, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_confirm, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_down, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_up, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_AutoProduce, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_reset, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(365, 74);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_cancel.Location = new System.Drawing.Point(3, 3);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(85, 32);
            this.btn_cancel.TabIndex = 0;
            this.btn_cancel.Tag = "0x12";
            this.btn_cancel.Text = "Power(←)";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_cancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // btn_f11
            // 
            this.btn_f11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_f11.Location = new System.Drawing.Point(185, 41);
            this.btn_f11.Name = "btn_f11";
            this.btn_f11.Size = new System.Drawing.Size(85, 33);
            this.btn_f11.TabIndex = 0;
            this.btn_f11.Tag = "0x21";
            this.btn_f11.Text = "Data";
            this.btn_f11.UseVisualStyleBackColor = true;
            this.btn_f11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_f11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // btn_produce
            // 
            this.btn_produce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_produce.Location = new System.Drawing.Point(3, 41);
            this.btn_produce.Name = "btn_produce";
            this.btn_produce.Size = new System.Drawing.Size(85, 33);
            this.btn_produce.TabIndex = 0;
            this.btn_produce.Tag = "0x13";
            this.btn_produce.Text = "PRODUCE";
            this.btn_produce.UseVisualStyleBackColor = true;
            this.btn_produce.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_produce.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_confirm.Location = new System.Drawing.Point(94, 3);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(85, 32);
            this.btn_confirm.TabIndex = 0;
            this.btn_confirm.Tag = "0x11";
            this.btn_confirm.Text = "M(→)";
            this.btn_confirm.UseVisualStyleBackColor = true;
            this.btn_confirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_confirm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // btn_down
            // 
            this.btn_down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_down.Location = new System.Drawing.Point(276, 3);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new System.Drawing.Size(86, 32);
            this.btn_down.TabIndex = 0;
            this.btn_down.Tag = "0x01";
            this.btn_down.Text = "-";
            this.btn_down.UseVisualStyleBackColor = true;
            this.btn_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // btn_up
            // 
            this.btn_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_up.Location = new System.Drawing.Point(185, 3);
            this.btn_up.Name = "btn_up";
            this.btn_up.Size = new System.Drawing.Size(85, 32);
            this.btn_up.TabIndex = 0;
            this.btn_up.Tag = "0x02";
            this.btn_up.Text = "+";
            this.btn_up.UseVisualStyleBackColor = true;
            this.btn_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // cb_AutoProduce
            // 
            this.cb_AutoProduce.AutoSize = true;
            this.cb_AutoProduce.Checked = global::ETEmulator.Properties.Settings.Default.AutoProduce;
            this.cb_AutoProduce.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::ETEmulator.Properties.Settings.Default, "AutoProduce", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cb_AutoProduce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AutoProduce.Location = new System.Drawing.Point(94, 41);
            this.cb_AutoProduce.Name = "cb_AutoProduce";
            this.cb_AutoProduce.Size = new System.Drawing.Size(85, 33);
            this.cb_AutoProduce.TabIndex = 2;
            this.cb_AutoProduce.Text = "Auto Produce";
            this.cb_AutoProduce.UseVisualStyleBackColor = true;
            // 
            // serialPortvirtual
            // 
            this.serialPortvirtual.BaudRate = 115200;
            // 
            // btn_reset
            // 
            this.btn_reset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_reset.Location = new System.Drawing.Point(276, 41);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(86, 33);
            this.btn_reset.TabIndex = 3;
            this.btn_reset.Text = "ReBoot";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 443);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form1";
            this.Text = "ETEnumlator";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.Panel2.PerformLayout();
            this.splitContainer5.ResumeLayout(false);
            this.gb_emulator.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox combo_comms;
        private System.Windows.Forms.ToolStripButton btn_start;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbstatus;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox tb_logs;
        private System.Windows.Forms.GroupBox gb_emulator;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox tb_Screen;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_up;
        private System.Windows.Forms.Button btn_down;
        private System.Windows.Forms.Button btn_confirm;
        private System.Windows.Forms.Button btn_produce;
        private System.Windows.Forms.Button btn_f11;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.IO.Ports.SerialPort serialPortvirtual;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.TextBox tb_logstr;
        private System.Windows.Forms.CheckBox cb_showlog;
        private System.Windows.Forms.Button btn_opendir;
        private System.Windows.Forms.Button btn_setLog;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cb_vserialport;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.CheckBox cb_Emulator;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripStatusLabel tb_datainfo;
        private System.Windows.Forms.CheckBox cb_AutoProduce;
        private System.Windows.Forms.Button btn_player;
        private System.Windows.Forms.TextBox tb_filelist;
        private System.Windows.Forms.ToolStripComboBox cb_btl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btn_setBaudRate;
        private System.Windows.Forms.ToolStripStatusLabel lb_BaudRate;
        private System.Windows.Forms.Button btn_reset;
    }
}
