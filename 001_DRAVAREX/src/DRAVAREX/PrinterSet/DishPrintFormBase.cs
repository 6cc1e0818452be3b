/*
 * Derived screens feed the form through SetClasses, SetPrinterProject, SetPrinterAreaProject and
 * SetDataList. They take requests through the QueryList, SaveOne and SaveAll overrides, which are
 * empty here. When the grid's current row changes or a list is bound, ShowRow copies that row's
 * two modes, twelve printer and area ids and dispatch flag into the right-hand editors, and Save
 * copies them back. The printers and areas lists feed both the editors and the grid's id columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DRAVAREX.Common;
using PrinterMOD;

namespace DRAVAREX.PrinterSet
{
    /// <summary>
    /// The layout both printer assignment screens share (PrinterDishForm for dishes,
    /// PrinterMaterialForm for add-ons): a series/type/name filter, the list of cybr_cp_dish_print
    /// rows, and the kitchen printers, areas and dispatch printers of the chosen row. Each screen
    /// hands loading and saving on to its own presenters.
    /// </summary>
    public class DishPrintFormBase : Form
    {
        private ComboBox comboSeries, comboType, comboCpMode, comboOutMode;
        /// <summary>
        /// Each array holds the dropdowns for slots 1 to 3 in order, and ShowRow relies on that
        /// order matching the row's id fields.
        /// </summary>
        private ComboBox[] comboPrinters, comboAreas, comboOutPrinters, comboOutAreas;
        private TextBox textName;
        private CheckBox checkOutFlag;
        private DataGridView dataGridView1;
        private Label labelInfo;
        private Button btnQuery, btnSave, btnSaveAll, btnClose;
        /// <summary>
        /// These two list objects become the grid columns' Tag when the form is built, so FillNames
        /// refills them in place; new list objects would leave the columns looking up old names.
        /// </summary>
        private IList<initData> printers = new List<initData>(), areas = new List<initData>();

        public DishPrintFormBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In the column loop, i / 3 picks the header group and i / 3 % 2 picks the name list:
        /// groups 0 and 2 use printers, groups 1 and 3 use areas. For example, i = 7 gives 传菜打印机2
        /// with printers, and outModeName goes in just before i = 6. The grid is added to Controls
        /// first, so it fills what the docked panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            comboSeries = NewCombo("comboSeries", 120);
            comboType = NewCombo("comboType", 120);
            textName = new TextBox { Name = "textName", Width = 120 };
            btnQuery = new Button { Name = "btnQuery", Text = "查询" };
            btnQuery.Click += (s, e) => QueryList();
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.AddRange(new Control[] { NewLabel("系列"), comboSeries, NewLabel("类型"), comboType, NewLabel("名称"), textName, btnQuery });

            TableLayoutPanel right = new TableLayoutPanel { Dock = DockStyle.Right, Width = 260, ColumnCount = 2, AutoScroll = true };
            comboCpMode = NewCombo("comboCpMode", 150);
            comboCpMode.DataSource = new List<initData1> { new initData1("0", "不厨打"), new initData1("1", "厨打"), new initData1("2", "区域厨打") };
            comboOutMode = NewCombo("comboOutMode", 150);
            comboOutMode.DataSource = new List<initData1> { new initData1("0", "不打印"), new initData1("1", "打印"), new initData1("2", "区域打印") };
            comboPrinters = NewCombos("comboPrinter"); comboAreas = NewCombos("comboArea");
            comboOutPrinters = NewCombos("comboOutPrinter"); comboOutAreas = NewCombos("comboOutArea");
            checkOutFlag = new CheckBox { Name = "checkOutFlag", Text = "传菜" };
            AddRow(right, "厨打方式", comboCpMode);
            for (int i = 0; i < 3; i++) AddRow(right, "厨打打印机" + (i + 1), comboPrinters[i]);
            for (int i = 0; i < 3; i++) AddRow(right, "厨打区域" + (i + 1), comboAreas[i]);
            AddRow(right, "传菜方式", comboOutMode);
            for (int i = 0; i < 3; i++) AddRow(right, "传菜打印机" + (i + 1), comboOutPrinters[i]);
            for (int i = 0; i < 3; i++) AddRow(right, "传菜区域" + (i + 1), comboOutAreas[i]);
            AddRow(right, "", checkOutFlag);
            btnSave = new Button { Name = "btnSave", Text = "保存", Width = 110 };
            btnSave.Click += (s, e) => Save(false);
            btnSaveAll = new Button { Name = "btnSaveAll", Text = "全部保存", Width = 110 };
            btnSaveAll.Click += (s, e) => Save(true);
            btnClose = new Button { Name = "btnClose", Text = "关闭", Width = 110 };
            btnClose.Click += (s, e) => Close();
            AddRow(right, "", btnSave);
            AddRow(right, "", btnSaveAll);
            AddRow(right, "", btnClose);

            dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false };
            AddColumn("ch_dishno", "编码", null);
            AddColumn("dishname", "名称", null);
            AddColumn("cpModeName", "厨打方式", null);
            string[] ids = { "int_id", "int_id2", "int_id3", "int_areaid", "int_areaid2", "int_areaid3", "int_outid1", "int_outid2", "int_outid3", "int_areaout1", "int_areaout2", "int_areaout3" };
            for (int i = 0; i < ids.Length; i++)
            {
                if (i == 6) AddColumn("outModeName", "传菜方式", null);
                AddColumn(ids[i], new[] { "打印机", "区域", "传菜打印机", "传菜区域" }[i / 3] + (i % 3 + 1), i / 3 % 2 == 0 ? printers : areas);
            }
            dataGridView1.CellFormatting += dataGridView1_CellFormatting;
            dataGridView1.SelectionChanged += (s, e) => ShowRow(CurrentRow);
            dataGridView1.DataBindingComplete += (s, e) => ShowRow(CurrentRow);

            labelInfo = new Label { Name = "labelInfo", Dock = DockStyle.Bottom, Height = 22, ForeColor = System.Drawing.Color.Blue };
            this.Controls.Add(dataGridView1);
            this.Controls.Add(right);
            this.Controls.Add(top);
            this.Controls.Add(labelInfo);
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private static Label NewLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 8, 0, 0) };
        }

        private static ComboBox NewCombo(string name, int width)
        {
            // Items show their DataShow, and SelectedValue returns their DataKey: an int for
            // printers and areas, a string for the two modes.
            return new ComboBox { Name = name, Width = width, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "DataShow", ValueMember = "DataKey" };
        }

        private static ComboBox[] NewCombos(string name)
        {
            return new[] { NewCombo(name + "1", 150), NewCombo(name + "2", 150), NewCombo(name + "3", 150) };
        }

        private static void AddRow(TableLayoutPanel panel, string text, Control control)
        {
            panel.Controls.Add(NewLabel(text));
            panel.Controls.Add(control);
        }

        private void AddColumn(string property, string header, IList<initData> names)
        {
            // Id columns carry the list their ids are named from in Tag.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Tag = names, Width = names == null ? 90 : 70 });
        }

        /// <summary>
        /// Only id columns (Tag holds a list) with an int value are rewritten. The value 3 shows
        /// the DataShow of the entry keyed 3, or "3" if no entry has that key; other cells keep
        /// default formatting.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            IList<initData> names = dataGridView1.Columns[e.ColumnIndex].Tag as IList<initData>;
            if (names != null && e.Value is int)
            {
                initData name = names.FirstOrDefault(query => query.DataKey == (int)e.Value);
                e.Value = name == null ? e.Value.ToString() : name.DataShow;
                e.FormattingApplied = true;
            }
        }

        private cybr_cp_dish_print CurrentRow
        {
            get { return dataGridView1.CurrentRow == null ? null : dataGridView1.CurrentRow.DataBoundItem as cybr_cp_dish_print; }
        }

        /// <summary>
        /// Series and types for the filter, each led by a blank entry that filters nothing.
        /// </summary>
        protected void SetClasses(IEnumerable<initData1> Series, IEnumerable<initData1> Types)
        {
            // The blank entry's "" is what QueryList passes as SeriesNo or TypeNo when 全部 is
            // chosen.
            comboSeries.DataSource = new[] { new initData1("", "全部") }.Concat(Series).ToList();
            comboType.DataSource = new[] { new initData1("", "全部") }.Concat(Types).ToList();
        }

        public void SetDataList(BindingList<cybr_cp_dish_print> DataList)
        {
            dataGridView1.DataSource = DataList;
        }

        public void SetPrinterProject(IList<initData> CurrentProjects)
        {
            FillNames(printers, CurrentProjects, comboPrinters.Concat(comboOutPrinters));
        }

        public void SetPrinterAreaProject(IList<initData> AreaProjects)
        {
            FillNames(areas, AreaProjects, comboAreas.Concat(comboOutAreas));
        }

        /// <summary>
        /// Each dropdown gets its own ToList copy, because dropdowns bound to one shared list would
        /// share a position in the form's BindingContext and move together.
        /// </summary>
        private static void FillNames(IList<initData> names, IList<initData> list, IEnumerable<ComboBox> combos)
        {
            names.Clear();
            foreach (initData item in list) names.Add(item);
            // Id 0, the blank entry, stands for no printer or area and is saved as null.
            foreach (ComboBox combo in combos)
                combo.DataSource = new[] { new initData(0, "") }.Concat(list).ToList();
        }

        public void SetErrorInfo(string errorInfo)
        {
            labelInfo.ForeColor = System.Drawing.Color.Red;
            labelInfo.Text = errorInfo;
        }

        public void Sussccess()
        {
            labelInfo.ForeColor = System.Drawing.Color.Blue;
            labelInfo.Text = "保存成功";
        }

        private void ShowRow(cybr_cp_dish_print row)
        {
            if (row == null)
                return;
            // A null mode shows as '0', and the char becomes a string so it matches the initData1
            // keys "0", "1" and "2".
            comboCpMode.SelectedValue = (row.ch_cpmode ?? '0').ToString();
            comboOutMode.SelectedValue = (row.ch_outmode ?? '0').ToString();
            int?[] ids = { row.int_id, row.int_id2, row.int_id3, row.int_areaid, row.int_areaid2, row.int_areaid3,
                row.int_outid1, row.int_outid2, row.int_outid3, row.int_areaout1, row.int_areaout2, row.int_areaout3 };
            // The combos are concatenated in the same order as ids above, so combos[i] shows
            // ids[i], and a null id selects the blank 0 entry.
            ComboBox[] combos = comboPrinters.Concat(comboAreas).Concat(comboOutPrinters).Concat(comboOutAreas).ToArray();
            for (int i = 0; i < combos.Length; i++)
                combos[i].SelectedValue = ids[i] ?? 0;
            checkOutFlag.Checked = row.Isoutflag;
        }

        private static int? Id(ComboBox combo)
        {
            // The cast needs an int DataKey; nothing selected and the blank entry both give null,
            // while 4 stays 4.
            int id = combo.SelectedValue == null ? 0 : (int)combo.SelectedValue;
            return id == 0 ? (int?)null : id;
        }

        private static char? Mode(ComboBox combo)
        {
            return combo.SelectedValue == null ? (char?)null : ((string)combo.SelectedValue)[0];
        }

        /// <summary>
        /// Writes the chosen printers and areas into the current row (or, for all rows of the
        /// filter, into a new setting) and hands it to the screen's presenter.
        /// </summary>
        private void Save(bool all)
        {
            // Saving all fills a fresh row as a template. Otherwise the current row is changed in
            // place, which is why the grid only needs a Refresh afterwards.
            cybr_cp_dish_print row = all ? new cybr_cp_dish_print() : CurrentRow;
            labelInfo.Text = "";
            try
            {
                if (row != null)
                {
                    row.ch_cpmode = Mode(comboCpMode);
                    row.int_id = Id(comboPrinters[0]); row.int_id2 = Id(comboPrinters[1]); row.int_id3 = Id(comboPrinters[2]);
                    row.int_areaid = Id(comboAreas[0]); row.int_areaid2 = Id(comboAreas[1]); row.int_areaid3 = Id(comboAreas[2]);
                    row.ch_outmode = Mode(comboOutMode);
                    row.int_outid1 = Id(comboOutPrinters[0]); row.int_outid2 = Id(comboOutPrinters[1]); row.int_outid3 = Id(comboOutPrinters[2]);
                    row.int_areaout1 = Id(comboOutAreas[0]); row.int_areaout2 = Id(comboOutAreas[1]); row.int_areaout3 = Id(comboOutAreas[2]);
                    row.Isoutflag = checkOutFlag.Checked;
                }
                if (all)
                {
                    // The filter is read from the combos and text box at save time, not taken from
                    // the last query, and the list is then reloaded.
                    SaveAll(row, (string)comboSeries.SelectedValue, (string)comboType.SelectedValue, textName.Text);
                    QueryList();
                }
                else
                {
                    SaveOne(row);
                    dataGridView1.Refresh();
                }
            }
            catch (Exception ex)
            {
                SetErrorInfo("保存失败!原因:" + ex.Message);
            }
        }

        /// <summary>Loads the list for the filter's series, type and name.</summary>
        protected virtual void QueryList(string SeriesNo, string TypeNo, string Name)
        {
        }

        protected void QueryList()
        {
            QueryList((string)comboSeries.SelectedValue, (string)comboType.SelectedValue, textName.Text);
        }

        /// <summary>
        /// Does nothing unless a screen overrides it, as with SaveAll.
        /// </summary>
        protected virtual void SaveOne(cybr_cp_dish_print row)
        {
        }

        protected virtual void SaveAll(cybr_cp_dish_print row, string SeriesNo, string TypeNo, string Name)
        {
        }
    }
}
