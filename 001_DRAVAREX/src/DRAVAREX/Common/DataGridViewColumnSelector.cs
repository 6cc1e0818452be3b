/*
 * Lets the user show or hide a DataGridView's columns from a popup and keeps that choice in an XML
 * file in the application folder. Right-clicking a column header fills a checked list with every
 * column's header text and visibility and opens it in a drop-down. Checking an item toggles the
 * matching column at once. The grid constructor loads saved visibility from the file, and
 * WriteData, handed to the ShowColumns control as its save callback, writes the list's state back.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace DRAVAREX.Common
{

    /// <summary>
    /// 用于DataGridView显示列是否可见
    /// </summary>
    public class DataGridViewColumnSelector
    {
        private DataGridView mDataGridView;
        private CheckedListBox mCheckedListBox;
        ToolStripDropDown mPopup;
        ShowColumns mshowColumns;
        public int MaxHeight = 300;
        public int Width = 200;
        public DataGridViewColumnSelector()
        {
            mshowColumns = new ShowColumns()
            {
                currentSave = WriteData
            };

            mCheckedListBox = mshowColumns.currentCheckedListBox;
            mCheckedListBox.CheckOnClick = true;
            mCheckedListBox.ItemCheck += mCheckedListBox_ItemCheck;
            
            mshowColumns.MinimumSize = mshowColumns.Size;

            // The control is hosted in a ToolStripDropDown so it can pop up over the grid and
            // close like a menu.
            ToolStripControlHost ctrl = new ToolStripControlHost(mshowColumns);
            ctrl.Padding = Padding.Empty;
            ctrl.Margin = Padding.Empty;
            ctrl.AutoSize = true;

            mPopup = new ToolStripDropDown();
            mPopup.Padding = Padding.Empty;

            mPopup.Items.Add(ctrl);
        }

        DataTable mcolumnsTable;
        /// <summary>
        /// Created on first use with a name and two columns, cname for header text and isshow for
        /// visibility, which ReadXml and WriteXml rely on.
        /// </summary>
        DataTable columnsTable
        {
            get
            {
                if (mcolumnsTable == null)
                {
                    mcolumnsTable = new DataTable();
                    mcolumnsTable.TableName = "columnsDefine";
                    mcolumnsTable.Columns.Add("cname", typeof(string));
                    mcolumnsTable.Columns.Add("isshow", typeof(bool));
                }
                return mcolumnsTable;
            }

        }

        public DataGridView DataGridView
        {
            get { return mDataGridView; }
            // Moving the handler from the old grid to the new one keeps exactly one grid at a time
            // wired to the popup.
            set
            {
                //先取消旧控件的事件绑定  
                if (mDataGridView != null)
                {
                    mDataGridView.ColumnHeaderMouseClick -= mDataGridView_CellMouseClick;
                }
                mDataGridView = value;

                //再绑定新控件的事件  
                if (mDataGridView != null)
                {
                    mDataGridView.ColumnHeaderMouseClick += mDataGridView_CellMouseClick;
                }
            }
        }


        void mDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click on the header row (RowIndex -1) opens the list. The list is
            // rebuilt each time so it matches the grid's current columns and their order.
            if (e.Button == MouseButtons.Right && e.RowIndex == -1)
            {
                mCheckedListBox.Items.Clear();
                foreach (DataGridViewColumn x in mDataGridView.Columns)
                {
                    mCheckedListBox.Items.Add(x.HeaderText, x.Visible);
                }

                int size = mCheckedListBox.Items.Count;

                mshowColumns.Height = 400;
                mshowColumns.Width = 300;

                mshowColumns.Visible = true;
                mPopup.Show(mDataGridView.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }
        public DataGridViewColumnSelector(DataGridView dgv) : this()
        {
            DataGridView = dgv;
            LoadData();
        }

        void mCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The list index is used as the column index, which holds because the list was filled
            // from Columns in order.
            mDataGridView.Columns[e.Index].Visible = (e.NewValue == CheckState.Checked);
        }

        void LoadData()
        {
            if (DataGridView != null && File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "tempcolumndefine.xml"))
            {
                columnsTable.ReadXml(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "tempcolumndefine.xml");//读取显示列定义文件

                foreach (DataGridViewColumn c in DataGridView.Columns)
                {
                    // Single quotes are doubled so header text such as it's does not break the
                    // Select filter; columns without a saved row keep their current visibility.
                    DataRow[] dr = columnsTable.Select(string.Format("cname='{0}'", (c.HeaderText ?? string.Empty).Replace("'", "''")));
                    if (dr.Length > 0)
                    {
                        c.Visible = (bool)dr[0][1];
                    }
                }
            }
        }

        void WriteData()
        {
            if (DataGridView != null)
            {
                // Example: items A, B and C with only B checked give rows A false, B true and C
                // false. With duplicate header texts, only the first matching row is set true.
                columnsTable.Clear();
                DataRow dr;

                foreach (string item in mshowColumns.currentCheckedListBox.Items)
                {
                    dr = columnsTable.NewRow();
                    dr[0] = item;
                    dr[1] = false;
                    columnsTable.Rows.Add(dr);
                }

                foreach (string item in mshowColumns.currentCheckedListBox.CheckedItems)
                {
                    DataRow[] drs = columnsTable.Select(string.Format("cname='{0}'", (item ?? string.Empty).Replace("'", "''")));
                    if (drs.Length > 0) drs[0][1] = true;
                }

                columnsTable.WriteXml(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "tempcolumndefine.xml");
            }
        }

    }
}
