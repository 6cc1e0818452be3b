namespace ObneNex
{
    partial class FrmWaitWx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWaitWx));
            this.lblLoading = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.lblMsg = new System.Windows.Forms.Label();
            this.bwRefund = new System.ComponentModel.BackgroundWorker();
            this.bwPrecreate = new System.ComponentModel.BackgroundWorker();
            this.lblTick = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblRedWarning = new System.Windows.Forms.Label();
            this.tmrEnableCancelBtn = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.bwTestBeforePay = new System.ComponentModel.BackgroundWorker();
            this.tmrWaitAndClose = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoading.Location = new System.Drawing.Point(25, 55);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(128, 16);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在创建交易...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            this.bwTrans.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrans_RunWorkerCompleted);
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwQuery_RunWorkerCompleted);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(10, 106);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(263, 48);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "顾客需要在手机上输入密码\r\n（或余额不足，需要绑定新银行卡\r\n或选择蚂蚁花呗来支付）\r\n";
            this.lblMsg.Visible = false;
            // 
            // bwRefund
            // 
            this.bwRefund.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefund_DoWork);
            this.bwRefund.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefund_RunWorkerCompleted);
            // 
            // bwPrecreate
            // 
            this.bwPrecreate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPrecreate_DoWork);
            this.bwPrecreate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPrecreate_RunWorkerCompleted);
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTick.Location = new System.Drawing.Point(243, 55);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(32, 16);
            this.lblTick.TabIndex = 7;
            this.lblTick.Text = "...";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(289, 312);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 35);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(193, 312);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 35);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&Y)";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblRedWarning
            // 
            this.lblRedWarning.AutoSize = true;
            this.lblRedWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblRedWarning.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblRedWarning.ForeColor = System.Drawing.Color.Red;
            this.lblRedWarning.Location = new System.Drawing.Point(10, 350);
            this.lblRedWarning.Name = "lblRedWarning";
            this.lblRedWarning.Size = new System.Drawing.Size(450, 16);
            this.lblRedWarning.TabIndex = 12;
            this.lblRedWarning.Text = "请耐心等待勿取消，若因取消产生长短款金额请自行负责！";
            this.lblRedWarning.Visible = false;
            // 
            // tmrEnableCancelBtn
            // 
            this.tmrEnableCancelBtn.Interval = 3000;
            this.tmrEnableCancelBtn.Tick += new System.EventHandler(this.tmrEnableCancelBtn_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblRedWarning);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(2, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(515, 384);
            this.pnlMain.TabIndex = 13;
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(26, 293);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(360, 16);
            this.lblCloseWhenPay.TabIndex = 13;
            this.lblCloseWhenPay.Text = "(若顾客在手机上完成付款，本窗口会自动关闭！)";
            // 
            // bwTestBeforePay
            // 
            this.bwTestBeforePay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTestBeforePay_DoWork);
            this.bwTestBeforePay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTestBeforePay_RunWorkerCompleted);
            // 
            // tmrWaitAndClose
            // 
            this.tmrWaitAndClose.Interval = 4000;
            this.tmrWaitAndClose.Tick += new System.EventHandler(this.tmrWaitAndClose_Tick);
            // 
            // FrmWaitWx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(521, 391);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitWx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支付宝";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitWx_FormClosing);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWait_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker bwTrans;
        private System.ComponentModel.BackgroundWorker bwQuery;
        private System.Windows.Forms.Label lblMsg;
        private System.ComponentModel.BackgroundWorker bwRefund;
        private System.ComponentModel.BackgroundWorker bwPrecreate;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblRedWarning;
        private System.Windows.Forms.Timer tmrEnableCancelBtn;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblCloseWhenPay;
        private System.ComponentModel.BackgroundWorker bwTestBeforePay;
        private System.Windows.Forms.Timer tmrWaitAndClose;
    }
}
