/*
 * Shows the amount from the static payinfo, takes the customer's payment code for a sale, and on
 * OK hands payinfo to a modal FrmWait that carries out the trade. The caller must set payinfo and
 * GParam.InArgs before constructing the form, because the constructor reads both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorredex
{
    /// <summary>
    /// 条码付款窗口：显示金额，收顾客付款码，确定后按 GParam.InArgs (0：付款，1：退款) 用 FrmWait 完成交易
    /// </summary>
    public class FrmPayBarCode : FrmChild
    {
        /// <summary>
        /// Static, so the caller fills it before the form exists. The constructor shows pay_amt,
        /// and btnOK_Click writes dynamic_id into it before handing it to FrmWait.
        /// </summary>
        public static PayInfo payinfo = new PayInfo();
        /// <summary>
        /// Reset here and in _returnMemo by every constructor call, so values from an earlier
        /// window do not carry over.
        /// </summary>
        public static decimal _returnMoney = 0M;
        public static string _returnMemo = string.Empty;

        private Label lbAmt;
        private TextBox txtAmt;
        private Label lbCode;
        private TextBox txtCode;
        private Label lbMsg;

        /// <summary>
        /// True only when the first InArgs entry equals PosOpState.RET's integer value as text; an
        /// empty InArgs means a payment.
        /// </summary>
        bool IsRefund
        {
            get { return GParam.InArgs.Length > 0 && GParam.InArgs[0] == ((int)GParam.PosOpState.RET).ToString(); }
        }

        public FrmPayBarCode()
        {
            InitializeComponent();
            lbTitle.Text = IsRefund ? "支付宝退款" : "支付宝付款";
            txtAmt.Text = payinfo.pay_amt.ToString("0.00");
            txtCode.Enabled = !IsRefund;
            // The window starts as cancelled; only the TRADE_SUCCESS path in btnOK_Click hands
            // over to base.btnOK_Click.
            _isCancel = true;
            _returnMoney = 0M;
            _returnMemo = string.Empty;
        }

        private void InitializeComponent()
        {
            this.lbAmt = new Label();
            this.txtAmt = new TextBox();
            this.lbCode = new Label();
            this.txtCode = new TextBox();
            this.lbMsg = new Label();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            this.lbAmt.AutoSize = true;
            this.lbAmt.Font = new Font("宋体", 11F);
            this.lbAmt.Location = new Point(40, 35);
            this.lbAmt.Text = "金    额：";
            this.txtAmt.Font = new Font("宋体", 11F);
            this.txtAmt.Location = new Point(130, 32);
            this.txtAmt.Size = new Size(190, 24);
            this.txtAmt.ReadOnly = true;
            this.txtAmt.TabStop = false;
            this.lbCode.AutoSize = true;
            this.lbCode.Font = new Font("宋体", 11F);
            this.lbCode.Location = new Point(40, 75);
            this.lbCode.Text = "付款条码：";
            this.txtCode.Font = new Font("宋体", 11F);
            this.txtCode.Location = new Point(130, 72);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(190, 24);
            this.txtCode.TabIndex = 0;
            this.lbMsg.ForeColor = Color.Red;
            this.lbMsg.Location = new Point(20, 110);
            this.lbMsg.Size = new Size(320, 70);
            this.plMain.Controls.Add(this.lbAmt);
            this.plMain.Controls.Add(this.txtAmt);
            this.plMain.Controls.Add(this.lbCode);
            this.plMain.Controls.Add(this.txtCode);
            this.plMain.Controls.Add(this.lbMsg);
            this.AcceptButton = this.btnOK;
            this.Name = "FrmPayBarCode";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            lbMsg.Text = "";
            // Only a sale needs a code; a refund goes through with the disabled box.
            if (!IsRefund && string.IsNullOrEmpty(txtCode.Text.Trim()))
            {
                lbMsg.Text = "付款条码不能为空！";
                txtCode.Focus();
                return;
            }
            payinfo.dynamic_id = txtCode.Text.Trim();
            FrmWait wait = new FrmWait(payinfo, IsRefund ? MyTradeType.refund : MyTradeType.creatandpay);
            // ShowDialog blocks until FrmWait closes, so trade_status is read after the trade
            // ends.
            wait.ShowDialog();
            if (wait.trade_status == GParam.TradeStatus.TRADE_SUCCESS)
            {
                base.btnOK_Click(sender, e);
                return;
            }
            // A closed trade gets a fixed message, and any other failure shows FrmWait's message,
            // or nothing when that is null.
            lbMsg.Text = wait.trade_status == GParam.TradeStatus.TRADE_CLOSED ? "交易已关闭，顾客未付款成功。" : (wait.LabelReturnMsg ?? "");
            // A manual cancel in FrmWait also closes this window; otherwise it stays open with the
            // message, so the cashier can retry.
            if (wait.ManualCancel)
            {
                btnEsc_Click(sender, e);
            }
        }
    }
}
