/*
 * Runs a printer line test for the number of seconds chosen, 1 to 3600 with 10 as the default.
 * Start clears the earlier states and results, then hands the seconds to the presenter. Stop and
 * closing the form both ask the presenter to stop. The presenter reports back through SetState,
 * one line per state, and TestResult, a grid of TestLine rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DRAVAREX.Printer;

namespace DRAVAREX
{
    /// <summary>
    /// 线路检测: every serial and network printer project is asked for its state for the chosen
    /// seconds; the states are listed as they come and each printer's result when all are done.
    /// </summary>
    public class TestPrinterForm : Form, ITestPrinterView
    {
        private TestPrinterPresenter mPresenter;

        private Panel panel1;
        private Label label1;
        private NumericUpDown nudSeconds;
        private Button btnStart;
        private Button btnStop;
        private ListBox lbStates;
        private DataGridView dgvResult;

        /// <summary>
        /// MainForm hands over its printer data; the presenter reads the printer projects itself,
        /// so the form does not need it.
        /// </summary>
        public TestPrinterForm(DataSet PrinterData)
        {
            InitializeComponent();
            mPresenter = new TestPrinterPresenter(this);
        }

        public TestPrinterPresenter Presenter
        {
            get { return mPresenter; }
            set { mPresenter = value; }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            lbStates.Items.Clear();
            dgvResult.DataSource = null;
            // The seconds are passed as a whole number; the box allows no decimals.
            mPresenter.StatTest((int)nudSeconds.Value);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            mPresenter.StopTest();
        }

        private void TestPrinterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping on close keeps the test from running on after the window it reports to is
            // gone.
            mPresenter.StopTest();
        }

        // Both are called from the printer threads, so they are posted to the UI thread.
        public void SetState(PrintMsgArgs args)
        {
            // BeginInvoke throws when the form has no window handle, so any state arriving before
            // the form is shown or after it is closed is dropped.
            if (!IsHandleCreated) return;
            BeginInvoke(new Action(() => lbStates.Items.Add(args.ExecteTime.ToString("HH:mm:ss.fff") + " 打印机" + args.PrintName + " " + args.CommandName + " " + args.CurrentState)));
        }

        public void TestResult(IList<TestLine> Results)
        {
            if (!IsHandleCreated) return;
            // The results list is bound as given, and each public TestLine property becomes a grid
            // column.
            BeginInvoke(new Action(() => dgvResult.DataSource = Results));
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.nudSeconds = new NumericUpDown();
            this.btnStart = new Button();
            this.btnStop = new Button();
            this.lbStates = new ListBox();
            this.dgvResult = new DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.nudSeconds);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(684, 40);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Text = "检测时长(秒)";
            // 
            // nudSeconds
            // 
            this.nudSeconds.Location = new Point(100, 9);
            this.nudSeconds.Maximum = 3600;
            this.nudSeconds.Minimum = 1;
            this.nudSeconds.Name = "nudSeconds";
            this.nudSeconds.Size = new Size(70, 21);
            this.nudSeconds.Value = 10;
            // 
            // btnStart
            // 
            this.btnStart.Location = new Point(190, 8);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(80, 23);
            this.btnStart.Text = "开始检测";
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new Point(280, 8);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(80, 23);
            this.btnStop.Text = "停止检测";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // lbStates
            // 
            this.lbStates.Dock = DockStyle.Fill;
            this.lbStates.HorizontalScrollbar = true;
            this.lbStates.Name = "lbStates";
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.Dock = DockStyle.Bottom;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.Size = new Size(684, 130);
            // 
            // TestPrinterForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 441);
            this.Controls.Add(this.lbStates);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.panel1);
            this.Name = "TestPrinterForm";
            this.Text = "线路检测";
            this.FormClosing += new FormClosingEventHandler(this.TestPrinterForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
