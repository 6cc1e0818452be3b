using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalreVo
{
    /// <summary>
    /// On-screen number pad for the pay windows: the keys type into the text box that has the
    /// focus on the owning form; 确定 is the keyboard's Enter to the form.
    /// </summary>
    public class NumKeyBoard : UserControl
    {
        private static readonly string[] keys = { "7", "8", "9", "←", "4", "5", "6", "C", "1", "2", "3", "确定", "0", "00", ".", "" };

        public NumKeyBoard()
        {
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i].Length == 0) continue;
                Button b = new KeyButton();
                b.Text = keys[i];
                b.TabStop = false;
                b.SetBounds((i % 4) * 76 + 2, (i / 4) * 40 + 2, 72, 36);
                b.Font = new Font(b.Font.FontFamily, 12F);
                b.Click += Key_Click;
                Controls.Add(b);
            }
            Size = new Size(305, 164);
        }

        private void Key_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form == null) return;
            TextBox tb = form.ActiveControl as TextBox;
            string key = ((Button)sender).Text;
            if (key == "确定")
            {
                // The pay windows take Enter in the form's KeyDown (KeyPreview): raise it there.
                if (tb != null) tb.Focus();
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(form, new object[] { new KeyEventArgs(Keys.Enter) });
                return;
            }
            if (tb == null || tb.ReadOnly || !tb.Enabled) return;
            int start = tb.SelectionStart;
            if (key == "C")
            {
                tb.Text = "";
            }
            else if (key == "←")
            {
                if (tb.SelectionLength > 0)
                    tb.Text = tb.Text.Remove(start, tb.SelectionLength);
                else if (start > 0)
                {
                    tb.Text = tb.Text.Remove(start - 1, 1);
                    start--;
                }
                tb.SelectionStart = start;
            }
            else
            {
                tb.SelectedText = key;
            }
            tb.Focus();
        }

        /// <summary>
        /// A key that never takes the focus, so the text box being typed into keeps it.
        /// </summary>
        private class KeyButton : Button
        {
            public KeyButton()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }
    }
}
