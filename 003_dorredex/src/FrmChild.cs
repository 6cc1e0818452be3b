/*
 * Base dialog with a title, a content panel and OK/Exit buttons; OK, Exit or Escape sets the
 * dialog result, records the choice in the static _isCancel and closes the form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace dorredex
{
    [ComVisible(true)]
    public partial class FrmChild : FrmBase
    {
        /// <summary>
        /// Static, so all instances share one flag: each constructor resets it to true, FrmWait
        /// also writes it, and IsCancel returns whatever was written last.
        /// </summary>
        public static bool _isCancel = true;

        public bool IsCancel
        {
            get { return _isCancel; }
        }

        public FrmChild()
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyDown see Escape even while a button or child control
            // has focus.
            this.KeyPreview = true;
            _isCancel = true;
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            _isCancel = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {

            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmChild_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                btnEsc_Click(null, null);
            }
        }
    }
}
