/*
 * Holds small WinForms helpers. There is a panel that draws a border line on one side or all four,
 * a button that paints its text again over the base drawing, a label with a free string property,
 * and a yes/no message box titled with GParam.AppName. The three controls add themselves to the
 * designer container passed to their constructors.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorredex
{
    /// <summary>
    /// 面板，在 BorderType 指定的一边(或四周：Fill)画一条 BorderColor 的边线
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx(IContainer container)
        {
            // Adding the control to the container means it is disposed together with the
            // container.
            container.Add(this);
        }

        public Color BorderColor { get; set; }
        public DockStyle BorderType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // These are the last pixel column and row, so the lines stay inside the control; a
            // width of 100 puts the right border at x 99.
            int r = Width - 1, b = Height - 1;
            using (Pen pen = new Pen(BorderColor))
            {
                // Fill draws all four sides; None or any other DockStyle draws no border.
                if (BorderType == DockStyle.Top || BorderType == DockStyle.Fill) e.Graphics.DrawLine(pen, 0, 0, r, 0);
                if (BorderType == DockStyle.Bottom || BorderType == DockStyle.Fill) e.Graphics.DrawLine(pen, 0, b, r, b);
                if (BorderType == DockStyle.Left || BorderType == DockStyle.Fill) e.Graphics.DrawLine(pen, 0, 0, 0, b);
                if (BorderType == DockStyle.Right || BorderType == DockStyle.Fill) e.Graphics.DrawLine(pen, r, 0, r, b);
            }
        }
    }

    /// <summary>
    /// 按钮，文字总用 ControlText 色画出(设计器把 ForeColor 设成了 Transparent)
    /// </summary>
    public class ButtonEx : Button
    {
        public ButtonEx(IContainer container)
        {
            container.Add(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every "&" is removed, so mnemonic markers do not show and "&&" shows no ampersand.
            // The text is drawn grey when the button is disabled.
            TextRenderer.DrawText(e.Graphics, Text.Replace("&", ""), Font, ClientRectangle, Enabled ? SystemColors.ControlText : SystemColors.GrayText);
        }
    }

    public class LabelEx : Label
    {
        public LabelEx(IContainer container)
        {
            container.Add(this);
        }

        public string UserProperty { get; set; }
    }

    public static class MsgBox
    {
        public static DialogResult ShowYesNo(string msg)
        {
            // The result is either Yes or No.
            return MessageBox.Show(msg, GParam.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
