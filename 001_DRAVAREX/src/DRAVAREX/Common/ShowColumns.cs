using System;
using System.Windows.Forms;

namespace DRAVAREX.Common
{
    /// <summary>
    /// The column chooser that DataGridViewColumnSelector pops up: the list of columns to tick and
    /// a button that hands the choice to currentSave.
    /// </summary>
    public class ShowColumns : UserControl
    {
        public CheckedListBox currentCheckedListBox { get; private set; }
        public Action currentSave { get; set; }

        public ShowColumns()
        {
            currentCheckedListBox = new CheckedListBox { Dock = DockStyle.Fill };
            Button btnSave = new Button { Text = "保存", Dock = DockStyle.Bottom };
            btnSave.Click += (sender, e) =>
            {
                if (currentSave != null)
                {
                    currentSave();
                }
            };
            Controls.Add(currentCheckedListBox);
            Controls.Add(btnSave);
            Size = new System.Drawing.Size(200, 300);
        }
    }
}
