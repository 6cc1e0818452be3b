/*
 * Lists the tables with the up to three printers their bills go to, and sets those printers for
 * one table or for every table of a type or area. The two presenters get the form as their view,
 * so the view methods below are how they fill the lists and report back. Selecting a grid row
 * copies that row's printer ids into the three printer boxes. Saving builds a new row from those
 * boxes and hands it to the table presenter. On success the list is read again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVAREX.Common;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 桌台帐单关联: the tables with the up to three printers their bills go to
    /// (cybr_cp_table_print), filtered by type, area or number/name (PrinterTableSetPresenter), and
    /// the printers set for the current table or all tables of the chosen type or area
    /// (PrintTablePresenter).
    /// </summary>
    public partial class PrinterTableForm : Form, IPrinterTableSetView, IPrintrTableView
    {
        /// <summary>
        /// The list presenter reads the tables and the type and area choices; the table presenter
        /// below reads the printers and does the saving.
        /// </summary>
        PrinterTableSetPresenter mPresenter;
        PrintTablePresenter mTablePresenter;
        /// <summary>
        /// This is the list last bound to the grid. CurrentRow looks rows up here by grid row
        /// index. That works because the grid shows this same list and the user cannot add or
        /// delete rows.
        /// </summary>
        BindingList<cybr_cp_table_print> dataList;

        public PrinterTableForm()
        {
            InitializeComponent();
            mPresenter = new PrinterTableSetPresenter(this);
            mTablePresenter = new PrintTablePresenter(this);
        }

        private void PrinterTableForm_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        string TypeNo
        {
            // The "全部" entry added in SetClassData has an empty number, so choosing it gives "",
            // the same as having nothing selected.
            get { return (cmbType.SelectedValue ?? "").ToString().Trim(); }
        }

        string AreaNo
        {
            get { return (cmbArea.SelectedValue ?? "").ToString().Trim(); }
        }

        cybr_cp_table_print CurrentRow
        {
            // This is null before any list is bound or when no grid row is current.
            get { return dataGridView1.CurrentRow == null || dataList == null ? null : dataList[dataGridView1.CurrentRow.Index]; }
        }

        /// <summary>An area chosen lists its tables; else the type and the number/name filter.</summary>
        void LoadList()
        {
            // A chosen area overrides the type, and the number/name text is then ignored. Only
            // with area "" do the type and find text apply.
            if (AreaNo.Length > 0)
            {
                mPresenter.BeginGetAreaDataList(AreaNo, "");
            }
            else
            {
                mPresenter.BeginGetClassDataList(txtFind.Text.Trim(), TypeNo);
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            LoadList();
        }

        static void SetKey(ComboBox box, int? key)
        {
            // A missing printer id becomes 0, which selects the blank entry that SetPrinterProject
            // puts first in each box. For example, int_id2 = null shows box 2 empty.
            box.SelectedValue = key ?? 0;
        }

        static int Key(ComboBox box)
        {
            // SelectedValue is the DataKey of the chosen entry. Having no selection counts as 0,
            // the same as the blank entry.
            return box.SelectedValue == null ? 0 : (int)box.SelectedValue;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            cybr_cp_table_print row = CurrentRow;
            if (row != null)
            {
                SetKey(cmbPrint1, row.int_id);
                SetKey(cmbPrint2, row.int_id2);
                SetKey(cmbPrint3, row.int_id3);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clears the last save message, so a failed save leaves no stale "保存成功".
            lblInfo.Text = "";
            // The new row carries only the printer ids. A table number is added below only when a
            // single table is saved.
            cybr_cp_table_print print = new cybr_cp_table_print() { int_id = Key(cmbPrint1), int_id2 = Key(cmbPrint2), int_id3 = Key(cmbPrint3) };
            // This is true when at least one printer is set. For example, ids 0, 3, 0 give true,
            // and 0, 0, 0 give false.
            print.isprint = print.int_id > 0 || print.int_id2 > 0 || print.int_id3 > 0;
            try
            {
                if (rbOne.Checked)
                {
                    cybr_cp_table_print row = CurrentRow;
                    if (row != null)
                    {
                        print.ch_tableno = row.ch_tableno;
                    }
                    // With no current row, null is passed on rather than a row without a table
                    // number.
                    SaveOneData(row == null ? null : print);
                }
                else if (rbType.Checked)
                {
                    // The flag tells the presenter the key is a type number; area saves pass
                    // false.
                    SaveAllData(print, TypeNo, true, "");
                }
                else
                {
                    SaveAllData(print, AreaNo, false, "");
                }
            }
            catch (Exception ex)
            {
                // Errors thrown by the presenter during a save end here and are shown in a message
                // box.
                ErrorInfo("保存失败!原因:" + ex.Message);
            }
        }

        #region IPrinterTableSetView

        public PrinterTableSetPresenter Presenter
        {
            get { return mPresenter; }
            set { mPresenter = value; }
        }

        public void SetDataList(BindingList<cybr_cp_table_print> DataList)
        {
            // Keeps the list so CurrentRow can map grid rows back to rows.
            dataList = DataList;
            dataGridView1.DataSource = DataList;
        }

        public void SetErrorInfo(string errorInfo)
        {
            MessageBox.Show(errorInfo);
        }

        public void SetClassData(IList<cybr_bt_table_type> Types)
        {
            // The "全部" entry is put first, so a freshly bound box selects it and filters by no
            // type.
            List<cybr_bt_table_type> list = new List<cybr_bt_table_type>() { new cybr_bt_table_type() { ch_typeno = "", vch_typename = "全部" } };
            list.AddRange(Types);
            cmbType.DisplayMember = "vch_typename";
            cmbType.ValueMember = "ch_typeno";
            cmbType.DataSource = list;
        }

        public void SetAreaData(IList<cybr_bt_table_area> Areas)
        {
            // The empty-numbered "全部" entry first makes AreaNo "", so LoadList falls back to the
            // type filter.
            List<cybr_bt_table_area> list = new List<cybr_bt_table_area>() { new cybr_bt_table_area() { ch_areano = "", vch_areaname = "全部" } };
            list.AddRange(Areas);
            cmbArea.DisplayMember = "vch_areaname";
            cmbArea.ValueMember = "ch_areano";
            cmbArea.DataSource = list;
        }

        #endregion

        #region IPrintrTableView

        PrintTablePresenter IView<PrintTablePresenter>.Presenter
        {
            get { return mTablePresenter; }
            set { mTablePresenter = value; }
        }

        /// <summary>Each printer choice starts with a blank one (0, no printer).</summary>
        public void SetPrinterProject(IList<initData> CurrentProjects)
        {
            // Each box gets its own list. Binding one list to all three would share its binding
            // position, so choosing a printer in one box would move the other two as well.
            foreach (ComboBox box in new[] { cmbPrint1, cmbPrint2, cmbPrint3 })
            {
                List<initData> list = new List<initData>() { new initData(0, "") };
                list.AddRange(CurrentProjects);
                box.DisplayMember = "DataShow";
                box.ValueMember = "DataKey";
                box.DataSource = list;
            }
        }

        /// <summary>
        /// A table's bill row names printers only (int_id, int_id2, int_id3), so the area
        /// schemes are not offered here.
        /// </summary>
        public void SetPrinterAreaProject(IList<initData> AreaProjects)
        {
        }

        /// <summary>
        /// Asks the table presenter first, then the list presenter for its setup and for the type
        /// and area choices, and only then loads the table list.
        /// </summary>
        public void InitForm()
        {
            mTablePresenter.InitForm();
            mPresenter.InitForms();
            mPresenter.ClassAreas();
            LoadList();
        }

        public void SaveOneData(cybr_cp_table_print DishPrint)
        {
            mTablePresenter.SaveOneData(DishPrint);
        }

        public void SaveAllData(cybr_cp_table_print DishPrint, string AreaNo, bool TypeNo, string DishName)
        {
            mTablePresenter.SaveAllData(DishPrint, AreaNo, TypeNo, DishName);
        }

        public void ErrorInfo(string errorInfo)
        {
            MessageBox.Show(errorInfo);
        }

        public void Sussccess()
        {
            // Reloads after saving so the grid shows the printer names now stored for the tables.
            lblInfo.Text = "保存成功";
            LoadList();
        }

        #endregion
    }
}
