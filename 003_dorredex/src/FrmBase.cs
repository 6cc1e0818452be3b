/*
 * Base form for the app's dialogs: it hides the maximize, minimize and control-box buttons and
 * titles itself with GParam.AppName, copying it again on Load so a later change is picked up.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace dorredex
{
    [ComVisible(true)]
    public partial class FrmBase : Form
    {
        public FrmBase()
        {
            InitializeComponent();
            this.Text = GParam.AppName;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
        }
        private void FrmBase_Load(object sender, EventArgs e)
        {
            this.Text = GParam.AppName;
        }
    }
}
