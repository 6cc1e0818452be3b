namespace DRAVAREX
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblFinishSheets = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblWaitSheets = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblProjectNum = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.printerSee = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.开始NToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.停止SToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.检测OToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.设置UToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.重打单CToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.基本厨打方案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.基本厨打方案ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.区域厨打方案ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.区域厨打方案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.厨打格式设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.厨打单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.出品单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBillConnet = new System.Windows.Forms.ToolStripMenuItem();
            this.桌台帐单关联ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.格式ToolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.本客户端运行方案设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.粘贴PToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.lbView = new System.Windows.Forms.ListBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbVersion = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFinishSheets);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblWaitSheets);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(676, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 79);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lblFinishSheets
            // 
            this.lblFinishSheets.AutoSize = true;
            this.lblFinishSheets.Location = new System.Drawing.Point(88, 53);
            this.lblFinishSheets.Name = "lblFinishSheets";
            this.lblFinishSheets.Size = new System.Drawing.Size(11, 12);
            this.lblFinishSheets.TabIndex = 3;
            this.lblFinishSheets.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "已打单";
            // 
            // lblWaitSheets
            // 
            this.lblWaitSheets.AutoSize = true;
            this.lblWaitSheets.Location = new System.Drawing.Point(88, 21);
            this.lblWaitSheets.Name = "lblWaitSheets";
            this.lblWaitSheets.Size = new System.Drawing.Size(11, 12);
            this.lblWaitSheets.TabIndex = 1;
            this.lblWaitSheets.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "待打单";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblProjectNum);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(676, 119);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(260, 43);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // lblProjectNum
            // 
            this.lblProjectNum.AutoSize = true;
            this.lblProjectNum.ForeColor = System.Drawing.Color.Red;
            this.lblProjectNum.Location = new System.Drawing.Point(88, 21);
            this.lblProjectNum.Name = "lblProjectNum";
            this.lblProjectNum.Size = new System.Drawing.Size(11, 12);
            this.lblProjectNum.TabIndex = 1;
            this.lblProjectNum.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(20, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "当前方案";
            // 
            // printerSee
            // 
            this.printerSee.BackColor = System.Drawing.Color.White;
            this.printerSee.Location = new System.Drawing.Point(4, 32);
            this.printerSee.Name = "printerSee";
            this.printerSee.Size = new System.Drawing.Size(656, 528);
            this.printerSee.TabIndex = 10;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.开始NToolStripButton,
            this.停止SToolStripButton,
            this.检测OToolStripButton,
            this.toolStripSeparator,
            this.设置UToolStripButton,
            this.重打单CToolStripButton,
            this.toolStripSeparator1,
            this.toolStripDropDownButton1,
            this.toolStripButton2,
            this.粘贴PToolStripButton,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(949, 25);
            this.toolStrip1.TabIndex = 11;
            // 
            // 开始NToolStripButton
            // 
            this.开始NToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("开始NToolStripButton.Image")));
            this.开始NToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.开始NToolStripButton.Name = "开始NToolStripButton";
            this.开始NToolStripButton.Size = new System.Drawing.Size(70, 22);
            this.开始NToolStripButton.Text = "开始(&N)";
            this.开始NToolStripButton.Click += new System.EventHandler(this.btnStat_Click);
            // 
            // 停止SToolStripButton
            // 
            this.停止SToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("停止SToolStripButton.Image")));
            this.停止SToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.停止SToolStripButton.Name = "停止SToolStripButton";
            this.停止SToolStripButton.Size = new System.Drawing.Size(67, 22);
            this.停止SToolStripButton.Text = "停止(&S)";
            this.停止SToolStripButton.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // 检测OToolStripButton
            // 
            this.检测OToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("检测OToolStripButton.Image")));
            this.检测OToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.检测OToolStripButton.Name = "检测OToolStripButton";
            this.检测OToolStripButton.Size = new System.Drawing.Size(94, 22);
            this.检测OToolStripButton.Text = "线路检测(&O)";
            this.检测OToolStripButton.Click += new System.EventHandler(this.btnTestDevices_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // 设置UToolStripButton
            // 
            this.设置UToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("设置UToolStripButton.Image")));
            this.设置UToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.设置UToolStripButton.Name = "设置UToolStripButton";
            this.设置UToolStripButton.Size = new System.Drawing.Size(69, 22);
            this.设置UToolStripButton.Text = "设置(&U)";
            this.设置UToolStripButton.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // 重打单CToolStripButton
            // 
            this.重打单CToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("重打单CToolStripButton.Image")));
            this.重打单CToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.重打单CToolStripButton.Name = "重打单CToolStripButton";
            this.重打单CToolStripButton.Size = new System.Drawing.Size(80, 22);
            this.重打单CToolStripButton.Text = "重打单(&C)";
            this.重打单CToolStripButton.Click += new System.EventHandler(this.复制CToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.基本厨打方案ToolStripMenuItem,
            this.区域厨打方案ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.厨打格式设置ToolStripMenuItem,
            this.tsmBillConnet,
            this.桌台帐单关联ToolStripMenuItem,
            this.toolStripDropDownButton2,
            this.toolStripButton3,
            this.本客户端运行方案设置ToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(85, 22);
            this.toolStripDropDownButton1.Text = "厨打设置";
            // 
            // 基本厨打方案ToolStripMenuItem
            // 
            this.基本厨打方案ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.基本厨打方案ToolStripMenuItem1,
            this.区域厨打方案ToolStripMenuItem1});
            this.基本厨打方案ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("基本厨打方案ToolStripMenuItem.Image")));
            this.基本厨打方案ToolStripMenuItem.Name = "基本厨打方案ToolStripMenuItem";
            this.基本厨打方案ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.基本厨打方案ToolStripMenuItem.Text = "厨打方案";
            // 
            // 基本厨打方案ToolStripMenuItem1
            // 
            this.基本厨打方案ToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("基本厨打方案ToolStripMenuItem1.Image")));
            this.基本厨打方案ToolStripMenuItem1.Name = "基本厨打方案ToolStripMenuItem1";
            this.基本厨打方案ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.基本厨打方案ToolStripMenuItem1.Text = "基本厨打方案";
            this.基本厨打方案ToolStripMenuItem1.Click += new System.EventHandler(this.基本厨打方案ToolStripMenuItem1_Click);
            // 
            // 区域厨打方案ToolStripMenuItem1
            // 
            this.区域厨打方案ToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("区域厨打方案ToolStripMenuItem1.Image")));
            this.区域厨打方案ToolStripMenuItem1.Name = "区域厨打方案ToolStripMenuItem1";
            this.区域厨打方案ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.区域厨打方案ToolStripMenuItem1.Text = "区域厨打方案";
            this.区域厨打方案ToolStripMenuItem1.Click += new System.EventHandler(this.区域厨打方案ToolStripMenuItem_Click);
            // 
            // 区域厨打方案ToolStripMenuItem
            // 
            this.区域厨打方案ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("区域厨打方案ToolStripMenuItem.Image")));
            this.区域厨打方案ToolStripMenuItem.Name = "区域厨打方案ToolStripMenuItem";
            this.区域厨打方案ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.区域厨打方案ToolStripMenuItem.Text = "菜品厨打关联";
            this.区域厨打方案ToolStripMenuItem.Click += new System.EventHandler(this.菜品关联方案ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem3.Text = "加料厨打关联";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // 厨打格式设置ToolStripMenuItem
            // 
            this.厨打格式设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.厨打单ToolStripMenuItem,
            this.出品单ToolStripMenuItem});
            this.厨打格式设置ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("厨打格式设置ToolStripMenuItem.Image")));
            this.厨打格式设置ToolStripMenuItem.Name = "厨打格式设置ToolStripMenuItem";
            this.厨打格式设置ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.厨打格式设置ToolStripMenuItem.Text = "厨打格式设置";
            // 
            // 厨打单ToolStripMenuItem
            // 
            this.厨打单ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.格式ToolStripMenuItem,
            this.格式ToolStripMenuItem1,
            this.格式ToolStripMenuItem2});
            this.厨打单ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("厨打单ToolStripMenuItem.Image")));
            this.厨打单ToolStripMenuItem.Name = "厨打单ToolStripMenuItem";
            this.厨打单ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.厨打单ToolStripMenuItem.Text = "厨打单";
            // 
            // 格式ToolStripMenuItem
            // 
            this.格式ToolStripMenuItem.Name = "格式ToolStripMenuItem";
            this.格式ToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem.Tag = "58";
            this.格式ToolStripMenuItem.Text = "58格式";
            this.格式ToolStripMenuItem.Click += new System.EventHandler(this.厨打单ToolStripMenuItem_Click);
            // 
            // 格式ToolStripMenuItem1
            // 
            this.格式ToolStripMenuItem1.Name = "格式ToolStripMenuItem1";
            this.格式ToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem1.Tag = "76";
            this.格式ToolStripMenuItem1.Text = "76格式";
            this.格式ToolStripMenuItem1.Click += new System.EventHandler(this.厨打单ToolStripMenuItem_Click);
            // 
            // 格式ToolStripMenuItem2
            // 
            this.格式ToolStripMenuItem2.Name = "格式ToolStripMenuItem2";
            this.格式ToolStripMenuItem2.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem2.Tag = "80";
            this.格式ToolStripMenuItem2.Text = "80格式";
            this.格式ToolStripMenuItem2.Click += new System.EventHandler(this.厨打单ToolStripMenuItem_Click);
            // 
            // 出品单ToolStripMenuItem
            // 
            this.出品单ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.格式ToolStripMenuItem3,
            this.格式ToolStripMenuItem4,
            this.格式ToolStripMenuItem5});
            this.出品单ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("出品单ToolStripMenuItem.Image")));
            this.出品单ToolStripMenuItem.Name = "出品单ToolStripMenuItem";
            this.出品单ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.出品单ToolStripMenuItem.Text = "出品单";
            // 
            // 格式ToolStripMenuItem3
            // 
            this.格式ToolStripMenuItem3.Name = "格式ToolStripMenuItem3";
            this.格式ToolStripMenuItem3.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem3.Tag = "58";
            this.格式ToolStripMenuItem3.Text = "58格式";
            this.格式ToolStripMenuItem3.Click += new System.EventHandler(this.出品单ToolStripMenuItem_Click);
            // 
            // 格式ToolStripMenuItem4
            // 
            this.格式ToolStripMenuItem4.Name = "格式ToolStripMenuItem4";
            this.格式ToolStripMenuItem4.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem4.Tag = "76";
            this.格式ToolStripMenuItem4.Text = "76格式";
            this.格式ToolStripMenuItem4.Click += new System.EventHandler(this.出品单ToolStripMenuItem_Click);
            // 
            // 格式ToolStripMenuItem5
            // 
            this.格式ToolStripMenuItem5.Name = "格式ToolStripMenuItem5";
            this.格式ToolStripMenuItem5.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem5.Tag = "80";
            this.格式ToolStripMenuItem5.Text = "80格式";
            this.格式ToolStripMenuItem5.Click += new System.EventHandler(this.出品单ToolStripMenuItem_Click);
            // 
            // tsmBillConnet
            // 
            this.tsmBillConnet.Name = "tsmBillConnet";
            this.tsmBillConnet.Size = new System.Drawing.Size(160, 22);
            this.tsmBillConnet.Text = "总单结账单关联";
            this.tsmBillConnet.Visible = false;
            this.tsmBillConnet.Click += new System.EventHandler(this.tsmBillConnet_Click);
            // 
            // 桌台帐单关联ToolStripMenuItem
            // 
            this.桌台帐单关联ToolStripMenuItem.Name = "桌台帐单关联ToolStripMenuItem";
            this.桌台帐单关联ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.桌台帐单关联ToolStripMenuItem.Text = "桌台帐单关联";
            this.桌台帐单关联ToolStripMenuItem.Click += new System.EventHandler(this.桌台帐单关联ToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.格式ToolStripMenuItem6,
            this.格式ToolStripMenuItem7,
            this.格式ToolStripMenuItem8});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(160, 22);
            this.toolStripDropDownButton2.Text = "帐单打印";
            // 
            // 格式ToolStripMenuItem6
            // 
            this.格式ToolStripMenuItem6.Name = "格式ToolStripMenuItem6";
            this.格式ToolStripMenuItem6.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem6.Tag = "58";
            this.格式ToolStripMenuItem6.Text = "58格式";
            this.格式ToolStripMenuItem6.Click += new System.EventHandler(this.格式ToolStripMenuItem6_Click);
            // 
            // 格式ToolStripMenuItem7
            // 
            this.格式ToolStripMenuItem7.Name = "格式ToolStripMenuItem7";
            this.格式ToolStripMenuItem7.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem7.Tag = "76";
            this.格式ToolStripMenuItem7.Text = "76格式";
            this.格式ToolStripMenuItem7.Click += new System.EventHandler(this.格式ToolStripMenuItem6_Click);
            // 
            // 格式ToolStripMenuItem8
            // 
            this.格式ToolStripMenuItem8.Name = "格式ToolStripMenuItem8";
            this.格式ToolStripMenuItem8.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem8.Tag = "80";
            this.格式ToolStripMenuItem8.Text = "80格式";
            this.格式ToolStripMenuItem8.Click += new System.EventHandler(this.格式ToolStripMenuItem6_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.格式ToolStripMenuItem9,
            this.格式ToolStripMenuItem10,
            this.格式ToolStripMenuItem11});
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(160, 22);
            this.toolStripButton3.Text = "总单打印";
            // 
            // 格式ToolStripMenuItem9
            // 
            this.格式ToolStripMenuItem9.Name = "格式ToolStripMenuItem9";
            this.格式ToolStripMenuItem9.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem9.Tag = "58";
            this.格式ToolStripMenuItem9.Text = "58格式";
            this.格式ToolStripMenuItem9.Click += new System.EventHandler(this.格式ToolStripMenuItem9_Click);
            // 
            // 格式ToolStripMenuItem10
            // 
            this.格式ToolStripMenuItem10.Name = "格式ToolStripMenuItem10";
            this.格式ToolStripMenuItem10.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem10.Tag = "76";
            this.格式ToolStripMenuItem10.Text = "76格式";
            this.格式ToolStripMenuItem10.Click += new System.EventHandler(this.格式ToolStripMenuItem9_Click);
            // 
            // 格式ToolStripMenuItem11
            // 
            this.格式ToolStripMenuItem11.Name = "格式ToolStripMenuItem11";
            this.格式ToolStripMenuItem11.Size = new System.Drawing.Size(114, 22);
            this.格式ToolStripMenuItem11.Tag = "80";
            this.格式ToolStripMenuItem11.Text = "80格式";
            this.格式ToolStripMenuItem11.Click += new System.EventHandler(this.格式ToolStripMenuItem9_Click);
            // 
            // 本客户端运行方案设置ToolStripMenuItem
            // 
            this.本客户端运行方案设置ToolStripMenuItem.Name = "本客户端运行方案设置ToolStripMenuItem";
            this.本客户端运行方案设置ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.本客户端运行方案设置ToolStripMenuItem.Text = "运行方案设置";
            this.本客户端运行方案设置ToolStripMenuItem.Visible = false;
            this.本客户端运行方案设置ToolStripMenuItem.Click += new System.EventHandler(this.本客户端运行方案设置ToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(111, 22);
            this.toolStripButton2.Text = "测试HtmlParse";
            this.toolStripButton2.Visible = false;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // 粘贴PToolStripButton
            // 
            this.粘贴PToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("粘贴PToolStripButton.Image")));
            this.粘贴PToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.粘贴PToolStripButton.Name = "粘贴PToolStripButton";
            this.粘贴PToolStripButton.Size = new System.Drawing.Size(67, 22);
            this.粘贴PToolStripButton.Text = "退出(&P)";
            this.粘贴PToolStripButton.Click += new System.EventHandler(this.粘贴PToolStripButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(100, 22);
            this.toolStripButton1.Text = "测试打印格式";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // lbView
            // 
            this.lbView.ContextMenuStrip = this.contextMenuStrip2;
            this.lbView.FormattingEnabled = true;
            this.lbView.ItemHeight = 12;
            this.lbView.Location = new System.Drawing.Point(676, 182);
            this.lbView.Name = "lbView";
            this.lbView.Size = new System.Drawing.Size(259, 352);
            this.lbView.TabIndex = 12;
            this.lbView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbView_MouseDoubleClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制ToolStripMenuItem,
            this.保存ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(101, 48);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "思迅厨打通";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(141, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem1.Text = "显示窗口(&S)";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem2.Text = "退出程序(&X)";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new System.Drawing.Point(679, 543);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(77, 12);
            this.lbVersion.TabIndex = 13;
            this.lbVersion.Text = "ver:20121103";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 564);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.printerSee);
            this.Controls.Add(this.lbView);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "监控界面(厨打通v6)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWaitSheets;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblFinishSheets;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblProjectNum;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel printerSee;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton 开始NToolStripButton;
        private System.Windows.Forms.ToolStripButton 检测OToolStripButton;
        private System.Windows.Forms.ToolStripButton 停止SToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton 设置UToolStripButton;
        private System.Windows.Forms.ToolStripButton 重打单CToolStripButton;
        private System.Windows.Forms.ToolStripButton 粘贴PToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ListBox lbView;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem 基本厨打方案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 基本厨打方案ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 区域厨打方案ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 区域厨打方案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 厨打格式设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 厨打单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 出品单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem 桌台帐单关联ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem 格式ToolStripMenuItem11;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmBillConnet;
        private System.Windows.Forms.ToolStripMenuItem 本客户端运行方案设置ToolStripMenuItem;
    }
}
