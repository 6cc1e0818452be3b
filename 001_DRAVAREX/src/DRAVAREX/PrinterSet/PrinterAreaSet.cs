/*
 * Edits area kitchen-print schemes through PrinterAreaPresenter, which is built with this form as
 * its view. The left grid is bound to the scheme BindingList handed to SetDataList. Whenever its
 * current row changes, ShowDetails asks the presenter for that scheme's zones, which come back
 * through SetDetailData into the right grid. The project combo and the zone grid mirror each
 * other: moving to a zone selects its project, and a user pick writes the project id into the
 * zone. Save first commits both grids' edits, then passes the scheme's row index and its zones
 * that have a project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// 区域厨打方案: the area schemes (cybr_cp_area) on the left, named in the grid, and for the
    /// current one the printer project of each table zone (cybr_cp_area_detail) on the right,
    /// picked for the current zone in the list below them.
    /// Zones left on the blank project are not part of the scheme.
    /// </summary>
    public partial class PrinterAreaSet : Form, IPrinterAreaView
    {
        PrinterAreaPresenter mPresenter;
        BindingList<cybr_cp_area> dataList;
        /// <summary>
        /// The zone list last given to SetDetailData. The zone grid's BindingList wraps this same
        /// list, so grid edits and combo picks change these objects, which Save then filters.
        /// </summary>
        IList<cybr_cp_area_detail> details = new List<cybr_cp_area_detail>();
        /// <summary>
        /// Backs both the combo and the name lookup in CellFormatting. It stays empty until
        /// SetProjectDataList runs.
        /// </summary>
        IList<cybr_cp_project> projects = new List<cybr_cp_project>();

        public PrinterAreaSet()
        {
            InitializeComponent();
            mPresenter = new PrinterAreaPresenter(this);
        }

        private void PrinterAreaSet_Load(object sender, EventArgs e)
        {
            // The scheme list must be bound before ShowDetails can find a current row. With no
            // rows, ShowDetails does nothing.
            mPresenter.InitForms();
            mPresenter.BeginGetDataList();
            ShowDetails();
        }

        int CurrentPoint
        {
            // Row index of the current scheme, or -1 when the grid has no current row; the button
            // handlers return early on -1.
            get { return dataGridView1.CurrentRow == null ? -1 : dataGridView1.CurrentRow.Index; }
        }

        void ShowDetails()
        {
            int point = CurrentPoint;
            // Covers a list not yet bound and an index past the list's end; in either case the
            // zone grid keeps what it showed.
            if (dataList != null && point >= 0 && point < dataList.Count && dataList[point] != null)
            {
                mPresenter.BeginGetDetailById(dataList[point].int_areaid);
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            ShowDetails();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            mPresenter.BeginGetNewData();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            int point = CurrentPoint;
            if (point < 0)
            {
                return;
            }
            // Drops uncommitted cell text before the presenter restores or removes the row.
            dataGridView1.CancelEdit();
            if (dataList[point].int_areaid == 0)
            {
                // A scheme not saved yet leaves the list.
                mPresenter.DelDataByPoint(point);
            }
            else
            {
                mPresenter.CancelEditData(point);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int point = CurrentPoint;
            if (point < 0)
            {
                return;
            }
            // Commits any cell still in edit mode into the bound objects, so the name and zones
            // sent below match the screen.
            dataGridView1.EndEdit();
            dataGridView2.EndEdit();
            try
            {
                // Only zones with a project id above zero are sent: of zones holding 2, 0 and 5,
                // two are saved.
                mPresenter.EndEditData(point, details.Where(query => query.int_id > 0).ToList());
                dataGridView1.Refresh();
                // Reloads the zones so the grid shows them as stored.
                ShowDetails();
            }
            catch (Exception ex)
            {
                SetErrorInfo("保存失败!原因:" + ex.Message);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Nothing is removed without a current row or when the user answers No.
            if (CurrentPoint >= 0 && MessageBox.Show("确定删除区域方案 " + dataList[CurrentPoint].vch_name + "?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                mPresenter.DelDataByPoint(CurrentPoint);
            }
        }

        /// <summary>The project column shows the name of the project id it holds.</summary>
        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Equals compares the boxed cell value with each id, so a cell holding 3 shows project
            // 3's name. An id with no project, such as 0, keeps its raw number.
            cybr_cp_project project = e.ColumnIndex == colProject.Index ? projects.FirstOrDefault(query => Equals(query.int_id, e.Value)) : null;
            if (project != null)
            {
                e.Value = project.vch_name;
                e.FormattingApplied = true;
            }
        }

        private void dataGridView2_SelectionChanged(object sender, EventArgs e)
        {
            cybr_cp_area_detail detail = CurrentDetail;
            if (detail != null)
            {
                // Setting SelectedValue in code does not raise SelectionChangeCommitted, so this
                // sync never writes back into the zone.
                cmbProject.SelectedValue = detail.int_id;
            }
        }

        /// <summary>The project picked below the zones goes to the current zone.</summary>
        private void cmbProject_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cybr_cp_area_detail detail = CurrentDetail;
            if (detail != null && cmbProject.SelectedValue != null)
            {
                detail.int_id = (int)cmbProject.SelectedValue;
                // Repainting the row reruns CellFormatting, so the new project name shows at once.
                dataGridView2.InvalidateRow(dataGridView2.CurrentRow.Index);
            }
        }

        cybr_cp_area_detail CurrentDetail
        {
            // Null when no zone row is current or the index falls outside details.
            get { return dataGridView2.CurrentRow == null || dataGridView2.CurrentRow.Index >= details.Count ? null : details[dataGridView2.CurrentRow.Index]; }
        }

        #region IPrinterAreaView

        public PrinterAreaPresenter Presenter
        {
            get { return mPresenter; }
            set { mPresenter = value; }
        }

        public void SetDataList(BindingList<cybr_cp_area> DataList)
        {
            dataList = DataList;
            dataGridView1.DataSource = DataList;
        }

        public void SetNewData()
        {
            // Expects the new scheme to be the last list item. Focuses its name cell and opens it
            // for typing.
            dataGridView1.CurrentCell = dataGridView1.Rows[dataList.Count - 1].Cells[colAreaName.Index];
            dataGridView1.BeginEdit(true);
        }

        public void SetCanCelEdit()
        {
            dataGridView1.Refresh();
            ShowDetails();
        }

        public void SetDelData(int point)
        {
            // Reloads the zones for whichever row became current after the removal.
            ShowDetails();
        }

        public void SetErrorInfo(string errorInfo)
        {
            MessageBox.Show(errorInfo);
        }

        public void SetProjectDataList(IList<cybr_cp_project> Projects)
        {
            projects = Projects;
            // The display and value members are set before DataSource, so the combo shows names
            // and yields ids from its first binding.
            cmbProject.DisplayMember = "vch_name";
            cmbProject.ValueMember = "int_id";
            cmbProject.DataSource = Projects;
        }

        public void SetDetailData(IList<cybr_cp_area_detail> Details)
        {
            details = Details;
            // BindingList wraps Details itself rather than copying it, keeping the grid and the
            // details field on the same objects.
            dataGridView2.DataSource = new BindingList<cybr_cp_area_detail>(Details);
            // Called directly so the combo follows the current zone of the new list.
            dataGridView2_SelectionChanged(null, null);
        }

        #endregion
    }
}
