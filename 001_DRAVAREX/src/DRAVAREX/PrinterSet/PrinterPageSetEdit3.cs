/*
 * Drives a receipt-template editor for a printer: it loads per-page-width print settings and a
 * sample order, turns edits on its controls into changes on an in-memory list of format items and
 * settings rows, and redraws a live preview of the receipt. The template id is the sheet type
 * times 1000 plus the paper index plus one, so a takeout sheet on 80mm paper is 7003. Loading goes
 * through the presenter (GetData), which feeds XML back through SetData. Painting writes the
 * edited items back into the XML that saving sends to the presenter. Saving also writes the
 * settings rows to the database in one batch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DRAVAREX.Common;
using DRAVAREX.Common.Extend;
using PrintServer.Common;
using Evmetor.Util;
using System.Xml.Linq;
using DRAVAREX.BLL;
using DRAVAREX.DAL;
using DRAVAREX.PrintSheetCreate;
using DRAVAREX.Printer;
using PrinterMOD;
namespace DRAVAREX.PrinterSet {
    /// <summary>
    /// Passes itself to PrinterPageSetEditPresenter2 as the view, so template loads, saves and
    /// resets all go through that presenter.
    /// </summary>
    public class PrinterPageSetEdit3 : Form, IPrinterPageSetEditView2 {

        /// <summary>
        /// Format items parsed from xmlss by SetData. They stay null until the first template
        /// arrives, and every handler checks for that. Handlers edit the items in place, and
        /// painting writes them back into xmlss.
        /// </summary>
        IList<cybr_pr_format_detail> areas;
        PrinterPageSetEditPresenter2 mPresenter;
        /// <summary>
        /// Sample order header used only to build the preview sheet. Its ch_type is set from the
        /// sheet type in initShowData.
        /// </summary>
        cybr_net_u_master projectmaster = new cybr_net_u_master();
        IList<cybr_net_u_orderdish> projectdetails = new List<cybr_net_u_orderdish>();
        IList<cybr_net_u_orderdish_memo> projectdetailmemos = new List<cybr_net_u_orderdish_memo>();
        IList<printmemo> projectdetailmemos2 = new List<printmemo>();

        /// <summary>
        /// Stays 5 unless SheetType is "3", which sets 7 (6 in the bill and summary editor). It is
        /// the thousands part of every template id built in this form.
        /// </summary>
        int mSheetType = 5;
        /// <summary>
        /// Paper size chosen by the caller. It fixes both printPageType and the comboBox1 index.
        /// </summary>
        PageType mPageType = PageType.Page58;
        /// <summary>
        /// XML of the template being edited. It is replaced on each SetData and rewritten on every
        /// paint from areas and the page width.
        /// </summary>
        XElement xmlss;
        /// <summary>
        /// Preview sheet built from setinfos and the sample order. It is rebuilt whenever a
        /// settings row changes, because those rows change what the sheet contains.
        /// </summary>
        printusheet cpsheet = new printusheet();
        PrintSheetBillSet set = new PrintSheetBillSet();
        List<cybr_net_u_set> setinfos = new List<cybr_net_u_set>();//加载所有配置的打印设置
        /// <summary>
        /// Suffix that links a check box to its number-format combo, e.g. allnum to allnumFormat.
        /// Handlers strip it off a combo name to find the matching item.
        /// </summary>
        private readonly string MFormat = "Format";
        /// <summary>
        /// Suffix that links a check box to its font-size combo, e.g. ch_flowNo to ch_flowNoFont.
        /// </summary>
        private readonly string FFormat = "Font";
        /// <summary>
        /// Selects which settings column handlers write: 1 is var_value, 2 is var_value1 and 3 is
        /// var_value2. It matches comboBox1 indexes 0, 1 and 2.
        /// </summary>
        int printPageType = 1;
        /// <summary>
        /// Print commands produced by the last paint. btnCmd_Click renders the same list to a
        /// bitmap.
        /// </summary>
        List<DRAVAREX.Printer.Printer.PirntCommands> 打印指令 = new List<DRAVAREX.Printer.Printer.PirntCommands>();
        /// <summary>
        /// Takeout-sheet editor: passes bills as false, so SheetType "3" selects type 7.
        /// </summary>
        public PrinterPageSetEdit3(string SheetType, PageType PageType) : this(SheetType, PageType, false) {
        }

        /// <summary>
        /// With bills set this is the bill and summary editor (PrinterPageSetEdit2): SheetType is
        /// the var_type of the cybr_net_u_set rows it edits and of its sample order, "2" 帐单 (5xxx)
        /// and "3" 总单 (6xxx). Otherwise "3" is 外卖单 (7xxx), whose orders (ch_type 6) read the
        /// var_type 1 rows.
        /// </summary>
        protected PrinterPageSetEdit3(string SheetType, PageType PageType, bool bills) {
            // Controls must exist first, because the rest of the constructor sets their values and
            // combo indexes.
            InitializeComponent();
            mPresenter = new PrinterPageSetEditPresenter2(this);
            // Settings rows must be loaded before initShowData, which builds the preview sheet
            // from them.
            setinfos = set.GetSetList(bills ? SheetType : "1");//加载所有配置的打印设置
            string tittle = "";
            mPageType = PageType;
            switch (SheetType) {
                case "2":
                    tittle = bills ? "帐单" : "";
                    break;
                case "3":
                    mSheetType = bills ? 6 : 7;
                    tittle = bills ? "总单" : "外卖单";
                    break;
            }
            // printPageType is set here, before initShowData, because that method passes it to
            // CreateNewPrintSheet as "1", "2" or "3".
            switch (mPageType) //1,2,3
            {
                case PageType.Page58:
                    printPageType = 1;
                    break;
                case PageType.Page76:
                    printPageType = 2;
                    break;
                case PageType.Page80:
                    printPageType = 3;
                    break;
            }
            this.Text = tittle + "设置";
            // The sample order's ch_type is the first character of the string passed here. The
            // takeout editor always passes "6".
            initShowData(bills ? SheetType : "6");
            // Done last on purpose. Changing the index fires comboBox1_SelectedIndexChanged, which
            // requests the template for this sheet and paper. comboBox1 is disabled in
            // InitializeComponent, so the index never changes after this.
            switch (mPageType) {
                case PageType.Page58:
                    comboBox1.SelectedIndex = 0;
                    break;
                case PageType.Page76:
                    comboBox1.SelectedIndex = 1;
                    break;
                case PageType.Page80:
                    comboBox1.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Reads a settings value for the current paper width: index 0 reads var_value, 1 reads
        /// var_value1 and 2 reads var_value2. A missing key gives "N", which leaves flag boxes
        /// unchecked. With no selection (index -1) the result is "".
        /// </summary>
        private string getSetvalue(string key) {
            if (comboBox1.SelectedIndex == 0) {
                cybr_net_u_set temset = setinfos.FirstOrDefault(query => query.var_name == key);
                if (temset != null)
                    return temset.var_value;
                return "N";
            } else if (comboBox1.SelectedIndex == 1) {
                cybr_net_u_set temset = setinfos.FirstOrDefault(query => query.var_name == key);
                if (temset != null)
                    return temset.var_value1;
                return "N";
            } else if (comboBox1.SelectedIndex == 2) {
                cybr_net_u_set temset = setinfos.FirstOrDefault(query => query.var_name == key);
                if (temset != null)
                    return temset.var_value2;
                return "N";
            } else {
                return "";
            }
        }

        /// <summary>
        /// Builds a fixed sample order: a header and four dish lines, with no memos. The preview
        /// then shows every field the template can print without touching real orders.
        /// </summary>
        private void initShowData(string SheetType) {
            this.projectmaster = new cybr_net_u_master() {
                ch_billno = "B0113052700002",
                ch_payno = "", 
                ch_tableno ="",
                ch_type =SheetType[0],
                dt_bill_operdate = System.DateTime.Now,
                dt_pay_operdate =System. DateTime.Now.AddMinutes(117),
                PrintDate =System. DateTime.Now,
                int_person = 100,
                int_print = 10,
                int_printid = 1,
                num_cost =1612.00M,
                paymoney = 1612.00M,
                vch_operID = "0000",
                vch_opername = "收银员",
                vch_pay_operID = "",
                vch_pay_opername = "",
                vch_tablename = "桌116",
                vch_tablename_other = "",
                vch_waiterid = "1001",
                vch_waitername = "服务员",
                singlename="签名",
                ch_getfoodno="A1",
                togo_linkman="李四",
                togo_tel="12345678",
                togo_address="民主路888号",
                togo_send_operid="1001",
                togo_send_opername="送餐人",
                dt_deliver= System.DateTime.Now,
                vch_memo="不要辣，多加点葱"
            };
            this.projectdetails.Add(new cybr_net_u_orderdish {
                allmoney = 100.25M,
                ch_billno = "B0113052700002",
                ch_dishname = "梦玛-磨坊城堡干红葡萄酒",
                ch_dishno = "10001",
                vch_unitname= "瓶",
                vch_opername = "",
                vch_spec = "",
                vch_waitername = "",
                vch_out_opername = "",
                num_price_org = 856M,
                num_num=1,
                num_price=856M,
                num_price_add=0.0M,
                num_back=0.0M,
                ch_seriesname="酒",
                num_price_add_tmp=0.0M
            });
            this.projectdetails.Add(new cybr_net_u_orderdish {
                allmoney = 100.89M,
                ch_billno = "B0113052700002",
                ch_dishname = "普吉奥城堡-爱之甘露干红",
                ch_dishno = "10002",
                vch_unitname= "瓶",
                vch_opername = "",
                vch_spec = "",
                vch_waitername = "",
                vch_out_opername = "",
                num_price_org = 688M,
                num_num=1,
                num_price=688M,
                num_back = 0.0M,
                num_price_add = 0.0M,
                ch_seriesname = "酒",
                num_price_add_tmp = 0.0M
            });
            this.projectdetails.Add(new cybr_net_u_orderdish {
                allmoney = 100.89M,
                ch_billno = "B0113052700002",
                ch_dishname = "黄金生煎包",
                ch_dishno = "10003",
                vch_unitname="笼",
                vch_opername = "",
                vch_spec = "",
                vch_waitername = "",
                vch_out_opername = "",
                num_price_org = 18M,
                num_num=2,
                num_price=18M,
                num_back = 0.0M,
                num_price_add = 0.0M,
                ch_seriesname = "蒸品",
                num_price_add_tmp = 0.0M
            });
            this.projectdetails.Add(new cybr_net_u_orderdish {
                allmoney = 100.89M,
                ch_billno = "B0113052700002",
                ch_dishname = "水晶蒸饺",
                ch_dishno = "10004",
                vch_unitname="笼",
                vch_opername = "",
                vch_spec = "",
                vch_waitername = "",
                vch_out_opername = "",
                num_price_org = 16M,
                num_num=2,
                num_price=16M,
                num_back = 0.0M,
                num_price_add = 0.0M,
                ch_seriesname = "蒸品",
                num_price_add_tmp = 0.0M
            });

            // The `as List<...>` casts work because both fields are created as List instances.
            cpsheet = PrintSheet2Helper.CreateNewPrintSheet(setinfos, projectmaster, projectdetails as List<cybr_net_u_orderdish>, projectdetailmemos as List<cybr_net_u_orderdish_memo>, this.printPageType.ToString());
        }

        /// <summary>
        /// Saves the template for the current sheet type and paper width, then the settings rows.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            try {
                // Refresh repaints at once, and painting copies the current areas and width into
                // xmlss. Without it, the latest edits might not reach the saved XML.
                pBShow.Refresh();
                // Example: takeout (7) on 76mm (index 1) gives 7000 + 1 + 1 = 7002.
                int target =(int)( mSheetType * 1000 + 1 + comboBox1.SelectedIndex);
                // Ids that are not members of 单据规格2 end the save silently, with no message.
                if (!Enum.IsDefined(typeof(单据规格2), target)) {
                    return;
                }
                SaveData((单据规格2)Enum.Parse(typeof(单据规格2), target.ToString()), xmlss);//处理明细项目保存
                MessageBox.Show("保存成功");
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The presenter saves the template XML first. Then every loaded settings row is written
        /// back.
        /// </summary>
        public void SaveData(单据规格2 current单据, XElement currentXElement) {
            this.mPresenter.SaveData(current单据, currentXElement);
            SaveData(setinfos);//保存set中配置
        }

        /// <summary>
        /// Turns null into "" so that each SQL argument is a string.
        /// </summary>
        private static string sqlText(object value) {
            return value == null ? "" : value.ToString();
        }

        //大设置项目小设置选项
        public void SaveData(List<cybr_net_u_set> sets) {
            // Builds one batch of UPDATE statements, one per row, into the column for the current
            // paper width. Each statement uses three numbered placeholders that index into args.
            // The first row gets {0}, {1} and {2}, the second gets {3}, {4} and {5}, and so on.
            // The doubled braces in the format string produce those literal braces.
            StringBuilder sb = new StringBuilder();
            List<object> args = new List<object>();
            foreach (cybr_net_u_set cur in sets) {
                if (comboBox1.SelectedIndex == 0) {
                    sb.Append(string.Format(" update cybr_net_u_set set var_value={{{0}}} where var_name={{{1}}} and var_type={{{2}}};", args.Count, args.Count + 1, args.Count + 2));
                    args.AddRange(new object[] { sqlText(cur.var_value), sqlText(cur.var_name), sqlText(cur.var_type) });
                } else if (comboBox1.SelectedIndex == 1) {
                    sb.Append(string.Format(" update cybr_net_u_set set var_value1={{{0}}} where var_name={{{1}}} and var_type={{{2}}};", args.Count, args.Count + 1, args.Count + 2));
                    args.AddRange(new object[] { sqlText(cur.var_value1), sqlText(cur.var_name), sqlText(cur.var_type) });
                } else if (comboBox1.SelectedIndex == 2) {
                    sb.Append(string.Format(" update cybr_net_u_set set var_value2={{{0}}} where var_name={{{1}}} and var_type={{{2}}};", args.Count, args.Count + 1, args.Count + 2));
                    args.AddRange(new object[] { sqlText(cur.var_value2), sqlText(cur.var_name), sqlText(cur.var_type) });
                }
            }
            // The whole batch runs as one ExecuteCommand call with the collected arguments. An
            // empty set list sends an empty command text.
            using (PirnterTaskDataContext taskDB = new PirnterTaskDataContext()) {
                taskDB.ExecuteCommand(sb.ToString(), args.ToArray());
            }
        }

        //恢复默认样式
        public void ReSetData(int pageId) {
            // Uses the same template id scheme as saving and loading. See btnReset_Click.
            this.mPresenter.RestData(pageId);
        }

        #region IPrinterPageSetEditView2

        public PrinterPageSetEditPresenter2 Presenter {
            get {
                return mPresenter;
            }
            set {
                mPresenter = value;
            }
        }

        /// <summary>
        /// Called after a save succeeds. It reloads the template so the controls show what was
        /// stored.
        /// </summary>
        public void Successed() {
            GetCurrentValue();//保存成功之后重新刷新一下数据
        }

        public void GetData(int PageId) {
            this.mPresenter.GetData(PageId);
        }

        /// <summary>
        /// Loads a template into the controls. A null template leaves everything unchanged.
        /// </summary>
        public void SetData(XElement Details) {
            if (Details == null)
                return;
            this.xmlss = Details;
            int PageWidth = 0;
            // Asks the parser to add a ch_getfoodno element to the XML before it is parsed.
            TaskStyleParser.AddNewElement("ch_getfoodno", xmlss, true);
            // Also returns the page width in characters, which goes into numericUpDown1.
            areas = TaskStyleParser.xelement2list(xmlss, out PageWidth);//从XML中获取到当前格式的明细集合
            cybr_pr_format_detail print_service_item = areas.FirstOrDefault(query => query.Ft_item == "num_service");
            // Clears the service-fee item so that it never prints. setCheckBoxValue also hides its
            // check box.
            if (print_service_item != null)
                print_service_item.Ft_de = "";
            this.SuspendLayout();
            this.numericUpDown1.Value = PageWidth;
            // Sets each check box and its font and format combos from the matching format item.
            // The flag boxes below are then overwritten from the settings rows.
            this.GetControls<CheckBox>(null).ForEach(query => setCheckBoxValue(areas, query));
            cybr_pr_format_detail ch_billno_item = areas.FirstOrDefault(query => query.Ft_item == "ch_billno");
            // ch_billno's font type drives the whole-sheet size combo: 8 selects index 0 (middle)
            // and anything else selects 1 (small). A missing item counts as 9. If the index
            // changes, sheetFont_SelectedIndexChanged rewrites the font type of every non-excluded
            // item.
            sheetFont.SelectedIndex = (ch_billno_item != null ? (ch_billno_item.Ft_font_type ?? 9) : 9) == 8 ? 0 : 1;
            cybr_pr_format_detail togo_linkman_item = areas.FirstOrDefault(query => query.Ft_item == "togo_linkman");
            // The takeout size combo follows togo_linkman: 8 selects index 1, 81 selects 2, and
            // anything else or null selects 0. A change fires cmbWM_SelectedIndexChanged, which
            // applies that size to all six takeout items.
            if (togo_linkman_item != null) {
                if (togo_linkman_item.Ft_font_type.HasValue) {
                    if (togo_linkman_item.Ft_font_type == 8 && togo_linkman_item.Ft_font_type.HasValue) {
                        cmbWM.SelectedIndex = 1;
                    } else if (togo_linkman_item.Ft_font_type == 81 && togo_linkman_item.Ft_font_type.HasValue) {
                        cmbWM.SelectedIndex = 2;
                    } else {
                        cmbWM.SelectedIndex = 0;
                    }
                }
                else {
                    cmbWM.SelectedIndex = 0;
                }
            } else {
                cmbWM.SelectedIndex = 0;
            }

            // Setting Text fires softinfo2_TextChanged for each box. That writes the text back
            // into setinfos, sets the matching item's print flag and rebuilds the preview sheet.
            printclos.Text = getSetvalue("printclos");
            sheetTitle.Text = getSetvalue("sheetTitle");
            endTitle1.Text = getSetvalue("endTitle1");
            endTitle2.Text = getSetvalue("endTitle2");
            endTitle3.Text = getSetvalue("endTitle3");
            endTitle4.Text = getSetvalue("endTitle4");
            softinfo1.Text = getSetvalue("softinfo1");
            softinfo2.Text = getSetvalue("softinfo2");
            // Flags stored as "Y" check their box. Any other value, including "N" for a missing
            // row, unchecks it. Setting Checked in code does not raise Click, so no handler runs
            // here.
            presentflag.Checked = getSetvalue("presentflag") == "Y";
            suitflag.Checked = getSetvalue("suitflag") == "Y";
            specflag.Checked = getSetvalue("specflag") == "Y";
            disflag.Checked = getSetvalue("disflag") == "Y";
            voucherflag.Checked = getSetvalue("voucherflag") == "Y";
            addflag.Checked = getSetvalue("addflag") == "Y";
            memoflag.Checked = getSetvalue("memoflag") == "Y";
            backflag.Checked = getSetvalue("backflag") == "Y";
            dishename.Checked = getSetvalue("dishename") == "Y";
            classnumflag.Checked = getSetvalue("classnumflag") == "Y";
            onlyclassflag.Checked = getSetvalue("onlyclassflag") == "Y";
            // The stored value is parsed as the list index: "0" prints set-meal parts together and
            // "1" skips them.
            suitprintType.SelectedIndex =int.Parse( getSetvalue("suitprintType"));
            vch_pay_opername.Checked =getSetvalue("vch_pay_opername")=="Y";
            vch_pay_operID.Checked = getSetvalue("vch_pay_operID") == "Y";
            // Layout was suspended so that the many control changes above lay out once. The final
            // Refresh redraws the preview from the new template.
            this.ResumeLayout();
            pBShow.Refresh();
        }

        /// <summary>
        /// Applies one format item to a check box and to the font and format combos named after it.
        /// </summary>
        private void setCheckBoxValue(IList<cybr_pr_format_detail> Details, CheckBox CurrentCheckBox) {
            //小票上默认不打印服务费，界面上也不显示
            if (CurrentCheckBox.Name == "num_service") {
                CurrentCheckBox.Checked = false;
                CurrentCheckBox.Enabled = false;
                CurrentCheckBox.Visible = false;
                return;
            }
            // Returns null when no format item has the check box's name. The font and format
            // combos then keep their current state.
            cybr_pr_format_detail currenDetail = 设置内容(Details, CurrentCheckBox);
            if (currenDetail == null)
                return;
            设置字体(CurrentCheckBox.Name + FFormat, currenDetail);
            设置数量格式(CurrentCheckBox.Name + MFormat, currenDetail);
        }

        #region 抽出来的函数

        //CheckBox对应内容设置
        private cybr_pr_format_detail 设置内容(IList<cybr_pr_format_detail> Details, CheckBox CurrentCheckBox) {
            // The Click handler is removed before Checked is set and added back after. This keeps
            // exactly one subscription even though SetData runs on every load. It also gives check
            // boxes that had no Click handler in InitializeComponent one from then on.
            CurrentCheckBox.Click -= new EventHandler(checkBox1_CheckedChanged);
            cybr_pr_format_detail currenDetail = Details.FirstOrDefault(query => query.Ft_item == CurrentCheckBox.Name);
            // Ticked only when an item exists and its Ft_de is "1".
            CurrentCheckBox.Checked = (currenDetail != null) && currenDetail.Ft_de == "1";
            CurrentCheckBox.Click += new EventHandler(checkBox1_CheckedChanged);
            return currenDetail;
        }

        //对应数量的格式设置
        private void 设置数量格式(string CurrentCheckBoxTag, cybr_pr_format_detail data) {
            // The number-format combo is found by name plus "Format" and by holding the "请选择格式"
            // item. Font combos share a name pattern but not that item.
            ComboBox numFormatCBox = this.GetControls<ComboBox>(query => query.Name == CurrentCheckBoxTag && query.Items.Contains("请选择格式")).FirstOrDefault();
            if (numFormatCBox != null) {
                // Detached while syncing, so that loading does not write the format back into the
                // item.
                numFormatCBox.SelectedIndexChanged -= new EventHandler(comboBox2_SelectedIndexChanged);
                if (data != null && data.Ft_de == "1") {
                    numFormatCBox.Enabled = true;
                } else {
                    numFormatCBox.Enabled = false;
                }
                // Stored formats map to list positions: F2 to 1, F1 to 2 and F0 to 3. Null or
                // anything else maps to 0, the placeholder entry.
                switch (data.Ft_data_fr??"") {
                    case "F2":
                        numFormatCBox.SelectedIndex = 1;
                        break;
                    case "F1":
                        numFormatCBox.SelectedIndex = 2;
                        break;
                    case "F0":
                        numFormatCBox.SelectedIndex = 3;
                        break;
                    default:
                        numFormatCBox.SelectedIndex = 0;
                        break;
                }
                numFormatCBox.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);
            }
        }

        //对应字体的设置
        private void 设置字体(string CurrentCheckBoxTag, cybr_pr_format_detail data) {
            // The font combo is found by name plus "Font" and by holding the "大号字" item.
            ComboBox fontSetCBox = this.GetControls<ComboBox>(query => query.Name == CurrentCheckBoxTag && query.Items.Contains("大号字")).FirstOrDefault();
            if (fontSetCBox != null) {
                fontSetCBox.SelectedIndexChanged -= new EventHandler(comboBox5_SelectedIndexChanged);
                // Font types map to list positions in large, middle, small order: 81 to 0, 8 to 1,
                // and 9 or any other value to 2. A missing item or null type counts as 9.
                int target = data != null ? (data.Ft_font_type ?? 9) : 9;
                fontSetCBox.SelectedIndex = target == 81 ? 0 : (
                    target == 8 ? 1 :
                    2);
                fontSetCBox.SelectedIndexChanged += new EventHandler(comboBox5_SelectedIndexChanged);
            }
        }

        #endregion

        #region 字体格式
        //大小格式
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e) {
            // Applies a font-size choice to the item named by the combo name minus "Font".
            // Example: ch_flowNoFont at index 0 sets ch_flowNo to 81. It is attached to font
            // combos by 设置字体.
            ComboBox data = sender as ComboBox;
            if (data != null && areas != null) {
                List<cybr_pr_format_detail> temlist = areas.Where(query => data.Name.Substring(0, data.Name.Length - FFormat.Length) == query.Ft_item).ToList();
                // The flow number and the pickup number share one size. Choosing a size for
                // ch_flowNo also applies it to the ch_getfoodno item.
                if (data.Name.Substring(0, data.Name.Length - FFormat.Length) == "ch_flowNo") {
                    if (!temlist.Exists(x => x.Ft_item == "ch_getfoodno")) {
                        temlist.Add(areas.FirstOrDefault(x => x.Ft_item == "ch_getfoodno"));
                    }
                }
                foreach (var item in temlist) {
                    switch (data.SelectedIndex) {
                        case 0:
                            item.Ft_font_type = 81;
                            break;
                        case 1:
                            item.Ft_font_type = 8;
                            break;
                        case 2:
                            item.Ft_font_type = 9;
                            break;
                    }
                }
                pBShow.Refresh();
            }
        }
        #endregion

        #region 选中时切换界面上的设置

        /// <summary>
        /// Handles clicks on every check box. "xml" boxes toggle the print flag of a format item.
        /// "data" boxes also toggle a settings row and rebuild the preview sheet, because those
        /// rows change the sheet's content.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            CheckBox data = sender as CheckBox;
            if (data != null && areas != null && data.Tag as string == "xml") {
                cybr_pr_format_detail temformatdetail = areas.FirstOrDefault(query => query.Ft_item == data.Name);
                if (temformatdetail != null) {
                    // Ft_de "1" means the item prints and "" means it does not.
                    temformatdetail.Ft_de = data.Checked ? "1" : "";
                }
                // The item's format and font combos are enabled only while it prints. ch_flowNo's
                // font combo is left enabled.
                List<ComboBox> temCombos = this.GetControls<ComboBox>(query => query.Name == data.Name + MFormat).ToList();
                foreach (var item in temCombos) {
                    item.Enabled = data.Checked ? true : false;
                }

                if (data.Name != "ch_flowNo") {
                    var tfItems = this.GetControls<ComboBox>(query => query.Name == data.Name + FFormat).ToList();
                    foreach (var item in tfItems) {
                        item.Enabled = data.Checked ? true : false;
                    }
                }

                // Pickup number and flow number exclude each other. Ticking one unticks the other
                // box and clears its item's flag directly, because setting Checked in code raises
                // no Click for the other box.
                if (data.Name == "ch_getfoodno") {
                    if (data.Checked) {
                        CheckBox ch_flowNo = data.Parent.Controls.OfType<CheckBox>().FirstOrDefault(x => x.Name == "ch_flowNo");
                        if (ch_flowNo != null) {
                            ch_flowNo.Checked = false;
                        }
                        cybr_pr_format_detail flowNoDetail = areas.FirstOrDefault(query => query.Ft_item == "ch_flowNo");
                        if (flowNoDetail != null) {
                            flowNoDetail.Ft_de = "";
                        }
                    }
                }
                else if (data.Name == "ch_flowNo") {
                    if (data.Checked) {
                        CheckBox ch_getfoodno = data.Parent.Controls.OfType<CheckBox>().FirstOrDefault(x => x.Name == "ch_getfoodno");
                        if (ch_getfoodno != null) {
                            ch_getfoodno.Checked = false;
                        }
                        cybr_pr_format_detail getfoodnoDetail = areas.FirstOrDefault(query => query.Ft_item == "ch_getfoodno");
                        if (getfoodnoDetail != null) {
                            getfoodnoDetail.Ft_de = "";
                        }
                    }

                }
            }
            if (data != null && areas != null && data.Tag as string == "data") {
                string keydata = data.Name;
                // The waiter-id and cashier-id boxes drive the items for the waiter name and the
                // cashier name.
                if (keydata == "vch_waiterid") {
                    keydata = "vch_waitername";
                }
                if (keydata == "vch_pay_operID") {
                    keydata = "vch_pay_opername";
                }
                cybr_pr_format_detail temfroamtdetail = areas.FirstOrDefault(query => query.Ft_item == keydata);
                if (temfroamtdetail != null) {
                    if (keydata != "vch_waiterid" && keydata != "vch_waitername") {
                        if (keydata == "vch_pay_operID" || keydata == "vch_pay_opername") {
                            temfroamtdetail.Ft_de = vch_pay_operID.Checked || vch_pay_opername.Checked ? "1" : "";
                        }
                    }
                    // The service-fee item is always cleared, whatever the box shows.
                    if (keydata == "num_service") {
                        temfroamtdetail.Ft_de = "";
                    }
                    else {
                        temfroamtdetail.Ft_de = data.Checked ? "1" : "";
                    }
                }
                cybr_net_u_set tempset = setinfos.FirstOrDefault(query => query.var_name == data.Name);
                if (tempset != null) {
                    // Writes "Y" or "N" into the column for the current paper width. The
                    // softerwarename row is never changed here.
                    if (tempset.var_name != "softerwarename") {
                        switch (printPageType) {
                            case 1:
                                tempset.var_value = data.Checked ? "Y" : "N";
                                break;
                            case 2:
                                tempset.var_value1 = data.Checked ? "Y" : "N";
                                break;
                            case 3:
                                tempset.var_value2 = data.Checked ? "Y" : "N";
                                break;
                            default:
                                break;
                        }
                    }
                }
                //设置过之后，重新刷新一下当前界面上的数据集合
                cpsheet = PrintSheet2Helper.CreateNewPrintSheet(setinfos, projectmaster, projectdetails as List<cybr_net_u_orderdish>, projectdetailmemos as List<cybr_net_u_orderdish_memo>, this.printPageType.ToString());
            }
            // Runs for every click, including boxes with neither tag, so the preview always
            // repaints.
            pBShow.Refresh();
        }

        #endregion

        /// <summary>
        /// Writes the control's integer value into Ft_num of items named after the control minus
        /// the "Format" suffix.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e) {
            NumericUpDown data = sender as NumericUpDown;
            if (data != null && areas != null) {
                var temlist = areas.Where(query => query.Ft_item == data.Name.Substring(0, data.Name.Length - MFormat.Length));
                foreach (var item in temlist) {
                    item.Ft_num = (int)data.Value;
                }
                pBShow.Refresh();
            }

        }

        #endregion

        #region 手动画出打印小票

        //手动画一个出来
        private void pBShow_Paint(object sender, PaintEventArgs e) {
            // Draws nothing until SetData has supplied a template.
            if (this.areas == null)
                return;
            // Writes the page width and the edited items back into xmlss. Saving relies on this
            // step, because it sends xmlss as it stands after the last paint.
            TaskStyleParser.list2Element2(this.xmlss, (int)this.numericUpDown1.Value, this.areas.ToList());
            if (this.cpsheet.u_details != null && this.cpsheet.u_details.Count > 0) {
                //获取最大字符数
                int num_maxlen = this.cpsheet.u_details.Max(query => (query.allnum ?? 0).ToString("0.00").Length);
                // Widest unit name, measured by TextHelper.Text_Length. Rows whose unit is
                // "[span]" are skipped.
                int dish_maxlen = this.cpsheet.u_details.Where(query => query.vch_unitname != "[span]").Max(query => Evmetor.Util.TextHelper.Text_Length((query.vch_unitname ?? "").Trim()));
                // Widest price text. The sample's 856 formats as "856.00", which is 6 characters.
                int priceint = cpsheet.u_details.Max(query => (query.num_price ?? 0).ToString("0.00").Trim().Length);
                // Widest amount text plus one. The sample's 100.89 gives 6 + 1 = 7.
                int allmoneyint = cpsheet.u_details.Max(query => query.allmoney.ToString("0.00").Length) + 1;

                //字符串不仅要处理数量，还要处理金额
                TaskStyleParser.dynamicXElement2(this.xmlss, new int[] { num_maxlen, dish_maxlen,
                    priceint + (Common.Settings.Instance.PriceSpilt < 1 || Common.Settings.Instance.PriceSpilt > 5 ? 2 : Common.Settings.Instance.PriceSpilt),
                    allmoneyint + (Common.Settings.Instance.PriceSpilt < 1 || Common.Settings.Instance.PriceSpilt > 5 ? 2 : Common.Settings.Instance.PriceSpilt) });
            }

            // The commands are kept in 打印指令 so that btnCmd_Click can render exactly what the
            // preview last showed.
            this.打印指令 = TaskStyleParser.getCommands(cpsheet, xmlss, 0, "", 'Y', "", 1);
            DrawFontSheet.CreateSheet(this.打印指令, e.Graphics);
        }
        #endregion

        //切换也标题处理
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            GetCurrentValue();
        }

        /// <summary>
        /// Requests the template for the current sheet type and paper width, e.g. 7001 for takeout
        /// on 58mm.
        /// </summary>
        private void GetCurrentValue() {
            this.GetData(mSheetType * 1000 + this.comboBox1.SelectedIndex + 1);
        }

        //测试打印
        private void btnPrintTest_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Renders the last painted commands onto a 400x1500 bitmap and writes test1.bmp to the
        /// application base directory. Before the first paint the command list is empty.
        /// </summary>
        private void btnCmd_Click(object sender, EventArgs e) {
            using (Bitmap btm = new Bitmap(400, 1500)) {//画布
                using (Graphics g = Graphics.FromImage(btm)) {
                    DrawFontSheet.CreateSheet(this.打印指令, g);
                    btm.Save(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\test1.bmp");
                }
            }
        }

        //名称格式
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBox data = sender as ComboBox;
            if (data != null && areas != null) {
                IEnumerable<cybr_pr_format_detail> temlist = areas.Where(query => data.Name.Substring(0, data.Name.Length - MFormat.Length) == query.Ft_item);
                foreach (var item in temlist) {
                    switch (data.SelectedIndex) {
                        case 1:
                            item.Ft_data_fr = "F2";
                            break;
                        case 2:
                            item.Ft_data_fr = "F1";
                            break;
                        case 3:
                            item.Ft_data_fr = "F0";
                            break;
                        default:
                            item.Ft_data_fr = null;
                            break;
                    }
                    pBShow.Refresh();
                }
            }

        }

        private void btnReset_Click(object sender, EventArgs e) {
            // The default button is the second one (No), so pressing Enter on the prompt does not
            // reset.
            DialogResult dr = MessageBox.Show("注意：一旦重置，现在设置的格式均会还原到初始状态,是否继续?", "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.No)
                return;
            try {
                // Uses the same id formula as loading and saving.
                ReSetData(mSheetType * 1000 + this.comboBox1.SelectedIndex + 1);
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Re-selects the combo entry from its item's stored format, using the same F2/F1/F0
        /// mapping as 设置数量格式.
        /// </summary>
        private void comboBox2_EnabledChanged(object sender, EventArgs e) {
            ComboBox data = sender as ComboBox;
            if (data != null && areas != null) {
                cybr_pr_format_detail temfroamtdetail = areas.FirstOrDefault(query => query.Ft_item == data.Name.Substring(0, data.Name.Length - MFormat.Length));
                if (temfroamtdetail != null) {
                    switch (temfroamtdetail.Ft_data_fr) {
                        case "F2":
                            data.SelectedIndex = 1;
                            break;
                        case "F1":
                            data.SelectedIndex = 2;
                            break;
                        case "F0":
                            data.SelectedIndex = 3;
                            break;
                        default:
                            data.SelectedIndex = 0;
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Shared by every settings text box. The box's Name is the var_name of its settings row,
        /// and the text goes into the column for the current paper width.
        /// </summary>
        private void softinfo2_TextChanged(object sender, EventArgs e) {
            switch (printPageType) {
                case 1:
                    this.setinfos.FirstOrDefault(query => query.var_name == (sender as TextBox).Name).var_value = (sender as TextBox).Text;
                    break;
                case 2:
                    this.setinfos.FirstOrDefault(query => query.var_name == (sender as TextBox).Name).var_value1 = (sender as TextBox).Text;
                    break;
                case 3:
                    this.setinfos.FirstOrDefault(query => query.var_name == (sender as TextBox).Name).var_value2 = (sender as TextBox).Text;
                    break;
            }
            cybr_pr_format_detail temfroamtdetail = areas.FirstOrDefault(query => query.Ft_item == (sender as TextBox).Name);
            if (temfroamtdetail != null) {
                // A non-blank text makes the matching format item print. Text that is empty or
                // only spaces hides it.
                temfroamtdetail.Ft_de = (sender as TextBox).Text.Trim().Length > 0 ? "1" : "";
            }
            // Rebuilt because these texts are part of the preview sheet's content.
            this.cpsheet = PrintSheet2Helper.CreateNewPrintSheet(setinfos, projectmaster, projectdetails as List<cybr_net_u_orderdish>, projectdetailmemos as List<cybr_net_u_orderdish_memo>, this.printPageType.ToString());
            this.pBShow.Refresh();
        }

        //这里选中套菜的值的需要赋值一下的
        private void suitprintType_SelectedIndexChanged(object sender, EventArgs e) {
            // Stores the selected index as text, "0" or "1", which SetData later parses back.
            switch (printPageType) {
                case 1:
                    this.setinfos.FirstOrDefault(query => query.var_name == "suitprintType").var_value = suitprintType.SelectedIndex.ToString();
                    break;
                case 2:
                    this.setinfos.FirstOrDefault(query => query.var_name == "suitprintType").var_value1 = suitprintType.SelectedIndex.ToString();
                    break;
                case 3:
                    this.setinfos.FirstOrDefault(query => query.var_name == "suitprintType").var_value2 = suitprintType.SelectedIndex.ToString();
                    break;
            }
            this.cpsheet = PrintSheet2Helper.CreateNewPrintSheet(setinfos, projectmaster, projectdetails as List<cybr_net_u_orderdish>, projectdetailmemos as List<cybr_net_u_orderdish_memo>, this.printPageType.ToString());
            this.pBShow.Refresh();
        }

        /// <summary>
        /// Sets one size for the body of the sheet: index 0 gives type 8 (middle) and index 1 gives
        /// type 9 (small). The table name, titles, flow and pickup numbers, and takeout fields are
        /// excluded and keep their own sizes.
        /// </summary>
        private void sheetFont_SelectedIndexChanged(object sender, EventArgs e) {
            for (int i = 0; i < areas.Count; i++) {
                if (areas[i].Ft_item != "vch_tablename" && areas[i].Ft_item != "sheetTitle" && areas[i].Ft_item != "sheetType"
                        && areas[i].Ft_item != "ch_flowNo" && areas[i].Ft_item != "ch_getfoodno"
                    && areas[i].Ft_item != "togo_linkman" && areas[i].Ft_item != "togo_address" && areas[i].Ft_item != "togo_tel"
                    && areas[i].Ft_item != "dt_deliver" && areas[i].Ft_item != "vch_memo") {
                    switch (sheetFont.SelectedIndex) {
                        case 0:
                            areas[i].Ft_font_type = 8;
                            break;
                        case 1:
                            areas[i].Ft_font_type = 9;
                            break;
                    }
                }
            }
            pBShow.Refresh();
        }

        //回车和退出
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            switch (keyData) {
                case Keys.Enter:
                    return true;
                case Keys.Escape:
                    this.Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //外带信息字号设置(送货名称，送货电话，送货地址，送货时间，备注)
        private void cmbWM_SelectedIndexChanged(object sender, EventArgs e) {
            // Applies one size to the six takeout fields: index 0 gives 9 (small), 1 gives 8
            // (middle) and 2 gives 81 (large). This matches the reversed item order of cmbWM.
            for (int i = 0; i < areas.Count; i++) {
                if (areas[i].Ft_item == "togo_linkman" || areas[i].Ft_item == "togo_address"
                    || areas[i].Ft_item == "togo_tel" || areas[i].Ft_item == "dt_deliver"
                    || areas[i].Ft_item == "vch_memo" || areas[i].Ft_item == "togo_send_opername") {
                    switch (cmbWM.SelectedIndex) {
                        case 0:
                            areas[i].Ft_font_type = 9;
                            break;
                        case 1:
                            areas[i].Ft_font_type = 8;
                            break;
                        case 2:
                            areas[i].Ft_font_type = 81;
                            break;
                    }
                }
            }
            pBShow.Refresh();
        }
 
        

        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            btnSave = new Button();
            groupBox3 = new GroupBox();
            zMoney = new CheckBox();
            num_service = new CheckBox();
            suitprintType = new ComboBox();
            label13 = new Label();
            plus_price_nameFormat = new ComboBox();
            num_price_org_nameFormat = new ComboBox();
            label7 = new Label();
            allmoneyFormat = new ComboBox();
            allmoney = new CheckBox();
            label3 = new Label();
            onlyclassflag = new CheckBox();
            classnumflag = new CheckBox();
            plus_price_name = new CheckBox();
            num_price_org_name = new CheckBox();
            addflag = new CheckBox();
            backflag = new CheckBox();
            dishename = new CheckBox();
            memoflag = new CheckBox();
            voucherflag = new CheckBox();
            disflag = new CheckBox();
            specflag = new CheckBox();
            suitflag = new CheckBox();
            presentflag = new CheckBox();
            printclos = new TextBox();
            label12 = new Label();
            num_priceFormat = new ComboBox();
            allnumFormat = new ComboBox();
            num_price = new CheckBox();
            label14 = new Label();
            vch_unitname = new CheckBox();
            label10 = new Label();
            allnum = new CheckBox();
            label8 = new Label();
            PrintDate = new CheckBox();
            groupBox1 = new GroupBox();
            sheetFont = new ComboBox();
            label15 = new Label();
            comboBox1 = new ComboBox();
            label2 = new Label();
            numericUpDown1 = new NumericUpDown();
            label1 = new Label();
            btnCancel = new Button();
            groupBox2 = new GroupBox();
            togo_send_opername = new CheckBox();
            cmbWM = new ComboBox();
            label4 = new Label();
            int_person = new CheckBox();
            dt_deliver = new CheckBox();
            ch_getfoodno = new CheckBox();
            ch_flowNoFont = new ComboBox();
            ch_flowNo = new CheckBox();
            togo_address = new CheckBox();
            togo_tel = new CheckBox();
            togo_linkman = new CheckBox();
            vch_memo = new CheckBox();
            dt_bill_operdate = new CheckBox();
            sheetType = new CheckBox();
            sheetTitle = new TextBox();
            label25 = new Label();
            ch_billno = new CheckBox();
            vch_pay_opername = new CheckBox();
            vch_pay_operID = new CheckBox();
            pBShow = new PictureBox();
            btnReset = new Button();
            label22 = new Label();
            groupBox5 = new GroupBox();
            softinfo2 = new TextBox();
            label6 = new Label();
            softinfo1 = new TextBox();
            softerwarename = new CheckBox();
            groupBox6 = new GroupBox();
            endTitle4 = new TextBox();
            endTitle3 = new TextBox();
            endTitle2 = new TextBox();
            label9 = new Label();
            endTitle1 = new TextBox();
            singlename = new CheckBox();
            ch_payno = new CheckBox();
            vch_tablenameFont = new ComboBox();
            label17 = new Label();
            saletime = new CheckBox();
            vch_waiterid = new CheckBox();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pBShow).BeginInit();
            groupBox5.SuspendLayout();
            groupBox6.SuspendLayout();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(837, 563);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 33);
            btnSave.TabIndex = 0;
            btnSave.Text = "保存";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(zMoney);
            groupBox3.Controls.Add(num_service);
            groupBox3.Controls.Add(suitprintType);
            groupBox3.Controls.Add(label13);
            groupBox3.Controls.Add(plus_price_nameFormat);
            groupBox3.Controls.Add(num_price_org_nameFormat);
            groupBox3.Controls.Add(label7);
            groupBox3.Controls.Add(allmoneyFormat);
            groupBox3.Controls.Add(allmoney);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(onlyclassflag);
            groupBox3.Controls.Add(classnumflag);
            groupBox3.Controls.Add(plus_price_name);
            groupBox3.Controls.Add(num_price_org_name);
            groupBox3.Controls.Add(addflag);
            groupBox3.Controls.Add(backflag);
            groupBox3.Controls.Add(dishename);
            groupBox3.Controls.Add(memoflag);
            groupBox3.Controls.Add(voucherflag);
            groupBox3.Controls.Add(disflag);
            groupBox3.Controls.Add(specflag);
            groupBox3.Controls.Add(suitflag);
            groupBox3.Controls.Add(presentflag);
            groupBox3.Controls.Add(printclos);
            groupBox3.Controls.Add(label12);
            groupBox3.Controls.Add(num_priceFormat);
            groupBox3.Controls.Add(allnumFormat);
            groupBox3.Controls.Add(num_price);
            groupBox3.Controls.Add(label14);
            groupBox3.Controls.Add(vch_unitname);
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(allnum);
            groupBox3.Controls.Add(label8);
            groupBox3.Location = new System.Drawing.Point(7, 236);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(655, 191);
            groupBox3.TabIndex = 19;
            groupBox3.TabStop = false;
            groupBox3.Text = "明细内容";
            // 
            // zMoney
            // 
            zMoney.AutoSize = true;
            zMoney.Location = new System.Drawing.Point(38, 167);
            zMoney.Name = "zMoney";
            zMoney.Size = new System.Drawing.Size(48, 16);
            zMoney.TabIndex = 58;
            zMoney.Tag = "xml";
            zMoney.Text = "小计";
            zMoney.UseVisualStyleBackColor = true;
            zMoney.Visible = false;
            // 
            // num_service
            // 
            num_service.AutoSize = true;
            num_service.Location = new System.Drawing.Point(489, 146);
            num_service.Name = "num_service";
            num_service.Size = new System.Drawing.Size(84, 16);
            num_service.TabIndex = 57;
            num_service.Tag = "data";
            num_service.Text = "打印服务费";
            num_service.UseVisualStyleBackColor = true;
            // 
            // suitprintType
            // 
            suitprintType.DropDownStyle = ComboBoxStyle.DropDownList;
            suitprintType.FormattingEnabled = true;
            suitprintType.Items.AddRange(new object[] { "打印在一起", "不打印明细" });
            suitprintType.Location = new System.Drawing.Point(328, 165);
            suitprintType.Name = "suitprintType";
            suitprintType.Size = new System.Drawing.Size(115, 20);
            suitprintType.TabIndex = 25;
            suitprintType.Tag = "xml";
            suitprintType.SelectedIndexChanged += new EventHandler(this.suitprintType_SelectedIndexChanged);
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(229, 169);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(77, 12);
            label13.TabIndex = 24;
            label13.Text = "套菜打印方式";
            // 
            // plus_price_nameFormat
            // 
            plus_price_nameFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            plus_price_nameFormat.FormattingEnabled = true;
            plus_price_nameFormat.Items.AddRange(new object[] { "请选择格式", "两位小数", "一位小数", "截断小数" });
            plus_price_nameFormat.Location = new System.Drawing.Point(471, 119);
            plus_price_nameFormat.Name = "plus_price_nameFormat";
            plus_price_nameFormat.Size = new System.Drawing.Size(90, 20);
            plus_price_nameFormat.TabIndex = 18;
            plus_price_nameFormat.Tag = "xml";
            // 
            // num_price_org_nameFormat
            // 
            num_price_org_nameFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            num_price_org_nameFormat.FormattingEnabled = true;
            num_price_org_nameFormat.Items.AddRange(new object[] { "请选择格式", "两位小数", "一位小数", "截断小数" });
            num_price_org_nameFormat.Location = new System.Drawing.Point(307, 119);
            num_price_org_nameFormat.Name = "num_price_org_nameFormat";
            num_price_org_nameFormat.Size = new System.Drawing.Size(90, 20);
            num_price_org_nameFormat.TabIndex = 16;
            num_price_org_nameFormat.Tag = "xml";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(69, 42);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(305, 12);
            label7.TabIndex = 56;
            label7.Text = "123456879A123456789B123456789C123456789D123456789E";
            // 
            // allmoneyFormat
            // 
            allmoneyFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            allmoneyFormat.FormattingEnabled = true;
            allmoneyFormat.Items.AddRange(new object[] { "请选择格式", "两位小数", "一位小数", "截断小数" });
            allmoneyFormat.Location = new System.Drawing.Point(120, 146);
            allmoneyFormat.Name = "allmoneyFormat";
            allmoneyFormat.Size = new System.Drawing.Size(90, 20);
            allmoneyFormat.TabIndex = 21;
            allmoneyFormat.Tag = "xml";
            // 
            // allmoney
            // 
            allmoney.AutoSize = true;
            allmoney.Location = new System.Drawing.Point(38, 148);
            allmoney.Name = "allmoney";
            allmoney.Size = new System.Drawing.Size(48, 16);
            allmoney.TabIndex = 20;
            allmoney.Tag = "xml";
            allmoney.Text = "金额";
            allmoney.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 150);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(11, 12);
            label3.TabIndex = 53;
            label3.Text = "4";
            // 
            // onlyclassflag
            // 
            onlyclassflag.AutoSize = true;
            onlyclassflag.Location = new System.Drawing.Point(328, 148);
            onlyclassflag.Name = "onlyclassflag";
            onlyclassflag.Size = new System.Drawing.Size(120, 16);
            onlyclassflag.TabIndex = 23;
            onlyclassflag.Tag = "data";
            onlyclassflag.Text = "只打分类不打明细";
            onlyclassflag.UseVisualStyleBackColor = true;
            // 
            // classnumflag
            // 
            classnumflag.AutoSize = true;
            classnumflag.Location = new System.Drawing.Point(226, 148);
            classnumflag.Name = "classnumflag";
            classnumflag.Size = new System.Drawing.Size(96, 16);
            classnumflag.TabIndex = 22;
            classnumflag.Tag = "data";
            classnumflag.Text = "菜品分类统计";
            classnumflag.UseVisualStyleBackColor = true;
            // 
            // plus_price_name
            // 
            plus_price_name.AutoSize = true;
            plus_price_name.Location = new System.Drawing.Point(403, 121);
            plus_price_name.Name = "plus_price_name";
            plus_price_name.Size = new System.Drawing.Size(60, 16);
            plus_price_name.TabIndex = 19;
            plus_price_name.Tag = "xml";
            plus_price_name.Text = "优惠额";
            plus_price_name.UseVisualStyleBackColor = true;
            // 
            // num_price_org_name
            // 
            num_price_org_name.AutoSize = true;
            num_price_org_name.Location = new System.Drawing.Point(226, 121);
            num_price_org_name.Name = "num_price_org_name";
            num_price_org_name.Size = new System.Drawing.Size(60, 16);
            num_price_org_name.TabIndex = 15;
            num_price_org_name.Tag = "xml";
            num_price_org_name.Text = "原价额";
            num_price_org_name.UseVisualStyleBackColor = true;
            // 
            // addflag
            // 
            addflag.AutoSize = true;
            addflag.Location = new System.Drawing.Point(226, 94);
            addflag.Name = "addflag";
            addflag.Size = new System.Drawing.Size(72, 16);
            addflag.TabIndex = 9;
            addflag.Tag = "data";
            addflag.Text = "打印加料";
            addflag.UseVisualStyleBackColor = true;
            // 
            // backflag
            // 
            backflag.AutoSize = true;
            backflag.Location = new System.Drawing.Point(403, 94);
            backflag.Name = "backflag";
            backflag.Size = new System.Drawing.Size(96, 16);
            backflag.TabIndex = 11;
            backflag.Tag = "data";
            backflag.Text = "打印退菜菜品";
            backflag.UseVisualStyleBackColor = true;
            // 
            // dishename
            // 
            dishename.AutoSize = true;
            dishename.Location = new System.Drawing.Point(520, 94);
            dishename.Name = "dishename";
            dishename.Size = new System.Drawing.Size(108, 16);
            dishename.TabIndex = 12;
            dishename.Tag = "data";
            dishename.Text = "品名打印成英文";
            dishename.UseVisualStyleBackColor = true;
            // 
            // memoflag
            // 
            memoflag.AutoSize = true;
            memoflag.Location = new System.Drawing.Point(310, 94);
            memoflag.Name = "memoflag";
            memoflag.Size = new System.Drawing.Size(72, 16);
            memoflag.TabIndex = 10;
            memoflag.Tag = "data";
            memoflag.Text = "打印做法";
            memoflag.UseVisualStyleBackColor = true;
            // 
            // voucherflag
            // 
            voucherflag.AutoSize = true;
            voucherflag.Location = new System.Drawing.Point(565, 67);
            voucherflag.Name = "voucherflag";
            voucherflag.Size = new System.Drawing.Size(84, 16);
            voucherflag.TabIndex = 7;
            voucherflag.Tag = "data";
            voucherflag.Text = "优惠劵标识";
            voucherflag.UseVisualStyleBackColor = true;
            // 
            // disflag
            // 
            disflag.AutoSize = true;
            disflag.Location = new System.Drawing.Point(489, 67);
            disflag.Name = "disflag";
            disflag.Size = new System.Drawing.Size(72, 16);
            disflag.TabIndex = 6;
            disflag.Tag = "data";
            disflag.Text = "折扣标识";
            disflag.UseVisualStyleBackColor = true;
            // 
            // specflag
            // 
            specflag.AutoSize = true;
            specflag.Location = new System.Drawing.Point(403, 67);
            specflag.Name = "specflag";
            specflag.Size = new System.Drawing.Size(72, 16);
            specflag.TabIndex = 5;
            specflag.Tag = "data";
            specflag.Text = "特价标识";
            specflag.UseVisualStyleBackColor = true;
            // 
            // suitflag
            // 
            suitflag.AutoSize = true;
            suitflag.Location = new System.Drawing.Point(311, 67);
            suitflag.Name = "suitflag";
            suitflag.Size = new System.Drawing.Size(72, 16);
            suitflag.TabIndex = 4;
            suitflag.Tag = "data";
            suitflag.Text = "套菜标识";
            suitflag.UseVisualStyleBackColor = true;
            // 
            // presentflag
            // 
            presentflag.AutoSize = true;
            presentflag.Location = new System.Drawing.Point(226, 67);
            presentflag.Name = "presentflag";
            presentflag.Size = new System.Drawing.Size(72, 16);
            presentflag.TabIndex = 3;
            presentflag.Tag = "data";
            presentflag.Text = "赠送标识";
            presentflag.UseVisualStyleBackColor = true;
            // 
            // printclos
            // 
            printclos.Location = new System.Drawing.Point(68, 14);
            printclos.Name = "printclos";
            printclos.Size = new System.Drawing.Size(306, 21);
            printclos.TabIndex = 0;
            printclos.Tag = "xml";
            printclos.TextChanged += new EventHandler(this.softinfo2_TextChanged);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(5, 17);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(41, 12);
            label12.TabIndex = 38;
            label12.Text = "列表头";
            // 
            // num_priceFormat
            // 
            num_priceFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            num_priceFormat.FormattingEnabled = true;
            num_priceFormat.Items.AddRange(new object[] { "请选择格式", "两位小数", "一位小数", "截断小数" });
            num_priceFormat.Location = new System.Drawing.Point(120, 119);
            num_priceFormat.Name = "num_priceFormat";
            num_priceFormat.Size = new System.Drawing.Size(90, 20);
            num_priceFormat.TabIndex = 14;
            num_priceFormat.Tag = "xml";
            // 
            // allnumFormat
            // 
            allnumFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            allnumFormat.FormattingEnabled = true;
            allnumFormat.Items.AddRange(new object[] { "请选择格式", "两位小数", "一位小数", "截断小数" });
            allnumFormat.Location = new System.Drawing.Point(120, 65);
            allnumFormat.Name = "allnumFormat";
            allnumFormat.Size = new System.Drawing.Size(90, 20);
            allnumFormat.TabIndex = 2;
            allnumFormat.Tag = "xml";
            // 
            // num_price
            // 
            num_price.AutoSize = true;
            num_price.Location = new System.Drawing.Point(38, 121);
            num_price.Name = "num_price";
            num_price.Size = new System.Drawing.Size(72, 16);
            num_price.TabIndex = 13;
            num_price.Tag = "xml";
            num_price.Text = "菜品价格";
            num_price.UseVisualStyleBackColor = true;
            num_price.Click += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(7, 123);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(11, 12);
            label14.TabIndex = 20;
            label14.Text = "3";
            // 
            // vch_unitname
            // 
            vch_unitname.AutoSize = true;
            vch_unitname.Location = new System.Drawing.Point(38, 94);
            vch_unitname.Name = "vch_unitname";
            vch_unitname.Size = new System.Drawing.Size(72, 16);
            vch_unitname.TabIndex = 8;
            vch_unitname.Tag = "xml";
            vch_unitname.Text = "菜品单位";
            vch_unitname.UseVisualStyleBackColor = true;
            vch_unitname.Click += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(7, 96);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(11, 12);
            label10.TabIndex = 12;
            label10.Text = "2";
            // 
            // allnum
            // 
            allnum.AutoSize = true;
            allnum.Location = new System.Drawing.Point(38, 67);
            allnum.Name = "allnum";
            allnum.Size = new System.Drawing.Size(72, 16);
            allnum.TabIndex = 1;
            allnum.Tag = "xml";
            allnum.Text = "菜品数量";
            allnum.UseVisualStyleBackColor = true;
            allnum.Click += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(7, 69);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(11, 12);
            label8.TabIndex = 8;
            label8.Text = "1";
            // 
            // PrintDate
            // 
            PrintDate.Location = new System.Drawing.Point(8, 88);
            PrintDate.Name = "PrintDate";
            PrintDate.Size = new System.Drawing.Size(72, 16);
            PrintDate.TabIndex = 4;
            PrintDate.Tag = "xml";
            PrintDate.Text = "打印时间";
            PrintDate.UseVisualStyleBackColor = true;
            PrintDate.Click += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(sheetFont);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(comboBox1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(numericUpDown1);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(7, 11);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(655, 54);
            groupBox1.TabIndex = 17;
            groupBox1.TabStop = false;
            groupBox1.Text = "纸张设置";
            // 
            // sheetFont
            // 
            sheetFont.DropDownStyle = ComboBoxStyle.DropDownList;
            sheetFont.FormattingEnabled = true;
            sheetFont.Items.AddRange(new object[] { "中号字", "小号字" });
            sheetFont.Location = new System.Drawing.Point(519, 18);
            sheetFont.Name = "sheetFont";
            sheetFont.Size = new System.Drawing.Size(90, 20);
            sheetFont.TabIndex = 1;
            sheetFont.Tag = "xml";
            sheetFont.SelectedIndexChanged += new EventHandler(this.sheetFont_SelectedIndexChanged);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(451, 22);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(53, 12);
            label15.TabIndex = 28;
            label15.Text = "字号设置";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Enabled = false;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "58mm", "76mm", "80mm" });
            comboBox1.Location = new System.Drawing.Point(86, 18);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(121, 20);
            comboBox1.TabIndex = 3;
            comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(18, 22);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 2;
            label2.Text = "常用模板";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new System.Drawing.Point(338, 18);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(98, 21);
            numericUpDown1.TabIndex = 0;
            numericUpDown1.Click += new EventHandler(numericUpDown2_ValueChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(222, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(101, 12);
            label1.TabIndex = 0;
            label1.Text = "纸张总宽(字符数)";
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(926, 563);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 33);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "退出";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(togo_send_opername);
            groupBox2.Controls.Add(cmbWM);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(int_person);
            groupBox2.Controls.Add(dt_deliver);
            groupBox2.Controls.Add(ch_getfoodno);
            groupBox2.Controls.Add(ch_flowNoFont);
            groupBox2.Controls.Add(ch_flowNo);
            groupBox2.Controls.Add(togo_address);
            groupBox2.Controls.Add(togo_tel);
            groupBox2.Controls.Add(togo_linkman);
            groupBox2.Controls.Add(vch_memo);
            groupBox2.Controls.Add(dt_bill_operdate);
            groupBox2.Controls.Add(sheetType);
            groupBox2.Controls.Add(sheetTitle);
            groupBox2.Controls.Add(label25);
            groupBox2.Controls.Add(PrintDate);
            groupBox2.Controls.Add(ch_billno);
            groupBox2.Location = new System.Drawing.Point(7, 114);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(655, 116);
            groupBox2.TabIndex = 18;
            groupBox2.TabStop = false;
            groupBox2.Text = "帐单头";
            // 
            // togo_send_opername
            // 
            togo_send_opername.AutoSize = true;
            togo_send_opername.Location = new System.Drawing.Point(184, 89);
            togo_send_opername.Name = "togo_send_opername";
            togo_send_opername.Size = new System.Drawing.Size(60, 16);
            togo_send_opername.TabIndex = 42;
            togo_send_opername.Tag = "xml";
            togo_send_opername.Text = "送餐人";
            togo_send_opername.UseVisualStyleBackColor = true;
            // 
            // cmbWM
            // 
            cmbWM.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWM.FormattingEnabled = true;
            cmbWM.Items.AddRange(new object[] { "小号字", "中号字", "大号字" });
            cmbWM.Location = new System.Drawing.Point(393, 63);
            cmbWM.Name = "cmbWM";
            cmbWM.Size = new System.Drawing.Size(90, 20);
            cmbWM.TabIndex = 40;
            cmbWM.Tag = "xml";
            cmbWM.SelectedIndexChanged += new EventHandler(this.cmbWM_SelectedIndexChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(286, 67);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(101, 12);
            label4.TabIndex = 41;
            label4.Text = "外送信息字号设置";
            // 
            // int_person
            // 
            int_person.AutoSize = true;
            int_person.Location = new System.Drawing.Point(95, 89);
            int_person.Name = "int_person";
            int_person.Size = new System.Drawing.Size(48, 16);
            int_person.TabIndex = 39;
            int_person.Tag = "xml";
            int_person.Text = "人数";
            int_person.UseVisualStyleBackColor = true;
            // 
            // dt_deliver
            // 
            dt_deliver.AutoSize = true;
            dt_deliver.Location = new System.Drawing.Point(286, 42);
            dt_deliver.Name = "dt_deliver";
            dt_deliver.Size = new System.Drawing.Size(72, 16);
            dt_deliver.TabIndex = 34;
            dt_deliver.Tag = "xml";
            dt_deliver.Text = "送餐时间";
            dt_deliver.UseVisualStyleBackColor = true;
            // 
            // ch_getfoodno
            // 
            ch_getfoodno.AutoSize = true;
            ch_getfoodno.Location = new System.Drawing.Point(534, 41);
            ch_getfoodno.Name = "ch_getfoodno";
            ch_getfoodno.Size = new System.Drawing.Size(60, 16);
            ch_getfoodno.TabIndex = 33;
            ch_getfoodno.Tag = "xml";
            ch_getfoodno.Text = "取餐号";
            ch_getfoodno.UseVisualStyleBackColor = true;
            ch_getfoodno.Visible = false;
            // 
            // ch_flowNoFont
            // 
            ch_flowNoFont.DropDownStyle = ComboBoxStyle.DropDownList;
            ch_flowNoFont.FormattingEnabled = true;
            ch_flowNoFont.Items.AddRange(new object[] { "大号字", "中号字", "小号字" });
            ch_flowNoFont.Location = new System.Drawing.Point(534, 63);
            ch_flowNoFont.Name = "ch_flowNoFont";
            ch_flowNoFont.Size = new System.Drawing.Size(90, 20);
            ch_flowNoFont.TabIndex = 32;
            ch_flowNoFont.Tag = "xml";
            ch_flowNoFont.Visible = false;
            // 
            // ch_flowNo
            // 
            ch_flowNo.AutoSize = true;
            ch_flowNo.Location = new System.Drawing.Point(184, 67);
            ch_flowNo.Name = "ch_flowNo";
            ch_flowNo.Size = new System.Drawing.Size(60, 16);
            ch_flowNo.TabIndex = 31;
            ch_flowNo.Tag = "xml";
            ch_flowNo.Text = "流水号";
            ch_flowNo.UseVisualStyleBackColor = true;
            ch_flowNo.Visible = false;
            // 
            // togo_address
            // 
            togo_address.AutoSize = true;
            togo_address.Location = new System.Drawing.Point(95, 45);
            togo_address.Name = "togo_address";
            togo_address.Size = new System.Drawing.Size(72, 16);
            togo_address.TabIndex = 11;
            togo_address.Tag = "xml";
            togo_address.Text = "外送地址";
            togo_address.UseVisualStyleBackColor = true;
            // 
            // togo_tel
            // 
            togo_tel.AutoSize = true;
            togo_tel.Location = new System.Drawing.Point(184, 43);
            togo_tel.Name = "togo_tel";
            togo_tel.Size = new System.Drawing.Size(96, 16);
            togo_tel.TabIndex = 13;
            togo_tel.Tag = "xml";
            togo_tel.Text = "外送联系电话";
            togo_tel.UseVisualStyleBackColor = true;
            // 
            // togo_linkman
            // 
            togo_linkman.AutoSize = true;
            togo_linkman.Location = new System.Drawing.Point(8, 45);
            togo_linkman.Name = "togo_linkman";
            togo_linkman.Size = new System.Drawing.Size(84, 16);
            togo_linkman.TabIndex = 12;
            togo_linkman.Tag = "xml";
            togo_linkman.Text = "外送联系人";
            togo_linkman.UseVisualStyleBackColor = true;
            // 
            // vch_memo
            // 
            vch_memo.AutoSize = true;
            vch_memo.Location = new System.Drawing.Point(364, 41);
            vch_memo.Name = "vch_memo";
            vch_memo.Size = new System.Drawing.Size(48, 16);
            vch_memo.TabIndex = 10;
            vch_memo.Tag = "xml";
            vch_memo.Text = "备注";
            vch_memo.UseVisualStyleBackColor = true;
            // 
            // dt_bill_operdate
            // 
            dt_bill_operdate.AutoSize = true;
            dt_bill_operdate.Location = new System.Drawing.Point(95, 67);
            dt_bill_operdate.Name = "dt_bill_operdate";
            dt_bill_operdate.Size = new System.Drawing.Size(72, 16);
            dt_bill_operdate.TabIndex = 9;
            dt_bill_operdate.Tag = "xml";
            dt_bill_operdate.Text = "开单时间";
            dt_bill_operdate.UseVisualStyleBackColor = true;
            // 
            // sheetType
            // 
            sheetType.Location = new System.Drawing.Point(457, 16);
            sheetType.Name = "sheetType";
            sheetType.Size = new System.Drawing.Size(72, 16);
            sheetType.TabIndex = 30;
            sheetType.Tag = "xml";
            sheetType.Text = "外送标识";
            sheetType.UseVisualStyleBackColor = true;
            // 
            // sheetTitle
            // 
            sheetTitle.Location = new System.Drawing.Point(70, 14);
            sheetTitle.Name = "sheetTitle";
            sheetTitle.Size = new System.Drawing.Size(381, 21);
            sheetTitle.TabIndex = 0;
            sheetTitle.Tag = "data";
            sheetTitle.TextChanged += new EventHandler(this.softinfo2_TextChanged);
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(6, 17);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(53, 12);
            label25.TabIndex = 28;
            label25.Text = "外送标题";
            // 
            // ch_billno
            // 
            ch_billno.AutoSize = true;
            ch_billno.Location = new System.Drawing.Point(8, 67);
            ch_billno.Name = "ch_billno";
            ch_billno.Size = new System.Drawing.Size(48, 16);
            ch_billno.TabIndex = 7;
            ch_billno.Tag = "xml";
            ch_billno.Text = "单号";
            ch_billno.UseVisualStyleBackColor = true;
            // 
            // vch_pay_opername
            // 
            vch_pay_opername.AutoSize = true;
            vch_pay_opername.Location = new System.Drawing.Point(541, 71);
            vch_pay_opername.Name = "vch_pay_opername";
            vch_pay_opername.Size = new System.Drawing.Size(84, 16);
            vch_pay_opername.TabIndex = 16;
            vch_pay_opername.Tag = "data";
            vch_pay_opername.Text = "收银员姓名";
            vch_pay_opername.UseVisualStyleBackColor = true;
            vch_pay_opername.Visible = false;
            // 
            // vch_pay_operID
            // 
            vch_pay_operID.AutoSize = true;
            vch_pay_operID.Location = new System.Drawing.Point(551, 71);
            vch_pay_operID.Name = "vch_pay_operID";
            vch_pay_operID.Size = new System.Drawing.Size(84, 16);
            vch_pay_operID.TabIndex = 17;
            vch_pay_operID.Tag = "data";
            vch_pay_operID.Text = "收银员工号";
            vch_pay_operID.UseVisualStyleBackColor = true;
            vch_pay_operID.Visible = false;
            // 
            // pBShow
            // 
            pBShow.BackColor = System.Drawing.SystemColors.ControlLightLight;
            pBShow.Location = new System.Drawing.Point(668, 11);
            pBShow.Name = "pBShow";
            pBShow.Size = new System.Drawing.Size(344, 496);
            pBShow.TabIndex = 21;
            pBShow.TabStop = false;
            pBShow.Paint += new PaintEventHandler(this.pBShow_Paint);
            // 
            // btnReset
            // 
            btnReset.Location = new System.Drawing.Point(747, 563);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(75, 33);
            btnReset.TabIndex = 1;
            btnReset.Text = "重置为默认";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.ForeColor = System.Drawing.Color.Blue;
            label22.Location = new System.Drawing.Point(14, 77);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(437, 24);
            label22.TabIndex = 37;
            label22.Text = "说明:\r\n字号以九号字为基准，大字体为倍高倍宽字，中字体为倍高字，小数字为九号字。";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(softinfo2);
            groupBox5.Controls.Add(label6);
            groupBox5.Controls.Add(softinfo1);
            groupBox5.Controls.Add(softerwarename);
            groupBox5.Location = new System.Drawing.Point(7, 534);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(655, 62);
            groupBox5.TabIndex = 40;
            groupBox5.TabStop = false;
            groupBox5.Text = "软件供应商电话";
            // 
            // softinfo2
            // 
            softinfo2.Location = new System.Drawing.Point(355, 15);
            softinfo2.Name = "softinfo2";
            softinfo2.Size = new System.Drawing.Size(191, 21);
            softinfo2.TabIndex = 2;
            softinfo2.Tag = "data";
            softinfo2.TextChanged += new EventHandler(softinfo2_TextChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = System.Drawing.Color.Blue;
            label6.Location = new System.Drawing.Point(403, 39);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(143, 12);
            label6.TabIndex = 54;
            label6.Text = "提示:本地软件商服务电话";
            // 
            // softinfo1
            // 
            softinfo1.Location = new System.Drawing.Point(158, 15);
            softinfo1.Name = "softinfo1";
            softinfo1.Size = new System.Drawing.Size(191, 21);
            softinfo1.TabIndex = 1;
            softinfo1.Tag = "data";
            softinfo1.TextChanged += new EventHandler(softinfo2_TextChanged);
            // 
            // softerwarename
            // 
            softerwarename.AutoSize = true;
            softerwarename.Location = new System.Drawing.Point(20, 20);
            softerwarename.Name = "softerwarename";
            softerwarename.Size = new System.Drawing.Size(132, 16);
            softerwarename.TabIndex = 0;
            softerwarename.Tag = "data";
            softerwarename.Text = "小票上打印Fabrikam软件";
            softerwarename.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(endTitle4);
            groupBox6.Controls.Add(endTitle3);
            groupBox6.Controls.Add(endTitle2);
            groupBox6.Controls.Add(label9);
            groupBox6.Controls.Add(endTitle1);
            groupBox6.Controls.Add(singlename);
            groupBox6.Location = new System.Drawing.Point(7, 433);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(655, 94);
            groupBox6.TabIndex = 55;
            groupBox6.TabStop = false;
            groupBox6.Text = "其它";
            // 
            // endTitle4
            // 
            endTitle4.Location = new System.Drawing.Point(225, 63);
            endTitle4.Name = "endTitle4";
            endTitle4.Size = new System.Drawing.Size(152, 21);
            endTitle4.TabIndex = 5;
            endTitle4.Tag = "data";
            endTitle4.TextChanged += new EventHandler(softinfo2_TextChanged);
            // 
            // endTitle3
            // 
            endTitle3.Location = new System.Drawing.Point(53, 63);
            endTitle3.Name = "endTitle3";
            endTitle3.Size = new System.Drawing.Size(152, 21);
            endTitle3.TabIndex = 4;
            endTitle3.Tag = "data";
            endTitle3.TextChanged += new EventHandler(softinfo2_TextChanged);
            // 
            // endTitle2
            // 
            endTitle2.Location = new System.Drawing.Point(225, 36);
            endTitle2.Name = "endTitle2";
            endTitle2.Size = new System.Drawing.Size(152, 21);
            endTitle2.TabIndex = 3;
            endTitle2.Tag = "data";
            endTitle2.TextChanged += new EventHandler(softinfo2_TextChanged);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.ForeColor = System.Drawing.Color.Blue;
            label9.Location = new System.Drawing.Point(18, 39);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(29, 12);
            label9.TabIndex = 54;
            label9.Text = "尾语";
            // 
            // endTitle1
            // 
            endTitle1.Location = new System.Drawing.Point(53, 36);
            endTitle1.Name = "endTitle1";
            endTitle1.Size = new System.Drawing.Size(152, 21);
            endTitle1.TabIndex = 2;
            endTitle1.Tag = "data";
            endTitle1.TextChanged += new EventHandler(softinfo2_TextChanged);
            // 
            // singlename
            // 
            singlename.AutoSize = true;
            singlename.Location = new System.Drawing.Point(20, 20);
            singlename.Name = "singlename";
            singlename.Size = new System.Drawing.Size(48, 16);
            singlename.TabIndex = 1;
            singlename.Tag = "xml";
            singlename.Text = "签名";
            singlename.UseVisualStyleBackColor = true;
            // 
            // ch_payno
            // 
            ch_payno.AutoSize = true;
            ch_payno.Location = new System.Drawing.Point(496, 71);
            ch_payno.Name = "ch_payno";
            ch_payno.Size = new System.Drawing.Size(60, 16);
            ch_payno.TabIndex = 35;
            ch_payno.Tag = "xml";
            ch_payno.Text = "付款号";
            ch_payno.UseVisualStyleBackColor = true;
            ch_payno.Visible = false;
            // 
            // vch_tablenameFont
            // 
            vch_tablenameFont.DropDownStyle = ComboBoxStyle.DropDownList;
            vch_tablenameFont.FormattingEnabled = true;
            vch_tablenameFont.Items.AddRange(new object[] { "大号字", "中号字", "小号字" });
            vch_tablenameFont.Location = new System.Drawing.Point(559, 67);
            vch_tablenameFont.Name = "vch_tablenameFont";
            vch_tablenameFont.Size = new System.Drawing.Size(90, 20);
            vch_tablenameFont.TabIndex = 36;
            vch_tablenameFont.Tag = "xml";
            vch_tablenameFont.Visible = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(539, 67);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(77, 12);
            label17.TabIndex = 37;
            label17.Text = "餐桌字号设置";
            label17.Visible = false;
            // 
            // saletime
            // 
            saletime.Location = new System.Drawing.Point(481, 71);
            saletime.Name = "saletime";
            saletime.Size = new System.Drawing.Size(72, 16);
            saletime.TabIndex = 38;
            saletime.Tag = "xml";
            saletime.Text = "消费时长";
            saletime.UseVisualStyleBackColor = true;
            saletime.Visible = false;
            // 
            // vch_waiterid
            // 
            vch_waiterid.AutoSize = true;
            vch_waiterid.Location = new System.Drawing.Point(496, 66);
            vch_waiterid.Name = "vch_waiterid";
            vch_waiterid.Size = new System.Drawing.Size(84, 16);
            vch_waiterid.TabIndex = 40;
            vch_waiterid.Tag = "data";
            vch_waiterid.Text = "服务员工号";
            vch_waiterid.UseVisualStyleBackColor = true;
            vch_waiterid.Visible = false;
            // 
            // PrinterPageSetEdit3
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1016, 609);
            ControlBox = false;
            Controls.Add(vch_waiterid);
            Controls.Add(groupBox6);
            Controls.Add(groupBox5);
            Controls.Add(label17);
            Controls.Add(ch_payno);
            Controls.Add(saletime);
            Controls.Add(vch_tablenameFont);
            Controls.Add(label22);
            Controls.Add(vch_pay_opername);
            Controls.Add(vch_pay_operID);
            Controls.Add(btnReset);
            Controls.Add(btnSave);
            Controls.Add(groupBox3);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(groupBox2);
            Controls.Add(pBShow);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "PrinterPageSetEdit3";
            Text = "外送单格式设置";
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pBShow).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button btnSave;
        private GroupBox groupBox3;
        private Button btnCancel;
        private CheckBox PrintDate;
        private Label label2;
        /// <summary>
        /// Page width in characters. SetData fills it from the template, and painting reads it back
        /// into xmlss.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private Label label1;
        private Label label10;
        private CheckBox allnum;
        private Label label8;
        private CheckBox vch_unitname;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        /// <summary>
        /// Preview surface. Its Paint handler also writes the edits back into xmlss, so repainting
        /// is part of saving.
        /// </summary>
        private PictureBox pBShow;
        /// <summary>
        /// Paper-width selector: 0 is 58mm, 1 is 76mm and 2 is 80mm. It is disabled, so only the
        /// constructor sets it. Its index chooses the settings column and the template id.
        /// </summary>
        private ComboBox comboBox1;
        private TextBox softinfo2;
        private Label label7;
        private Label label12;
        private TextBox printclos;
        private Label label6;
        private TextBox softinfo1;
        private CheckBox softerwarename;
        private ComboBox num_priceFormat;
        private ComboBox allnumFormat;
        private Button btnReset;
        private CheckBox num_price;
        private Label label14;
        private Label label22;
        private Label label3;
        private CheckBox presentflag;
        private CheckBox suitflag;
        private CheckBox specflag;
        private CheckBox disflag;
        private CheckBox voucherflag;
        private CheckBox addflag;
        private CheckBox memoflag;
        private CheckBox backflag;
        private CheckBox dishename;
        private CheckBox classnumflag;
        private CheckBox onlyclassflag;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private TextBox endTitle4;
        private TextBox endTitle3;
        private TextBox endTitle2;
        private Label label9;
        private TextBox endTitle1;
        private CheckBox singlename;
        private CheckBox plus_price_name;
        private CheckBox num_price_org_name;
        private ComboBox plus_price_nameFormat;
        private ComboBox num_price_org_nameFormat;
        private Label label13;
        private ComboBox suitprintType;
        private ComboBox sheetFont;
        private Label label15;
        private ComboBox ch_flowNoFont;
        private CheckBox ch_flowNo;
        private CheckBox zMoney;
        private CheckBox allmoney;
        private CheckBox ch_getfoodno;
        private CheckBox dt_deliver;
        private CheckBox ch_payno;
        private ComboBox vch_tablenameFont;
        private Label label17;
        private CheckBox saletime;
        private CheckBox vch_pay_operID;
        private CheckBox vch_pay_opername;
        private CheckBox vch_waiterid;
        private CheckBox int_person;
        private CheckBox togo_address;
        private CheckBox togo_tel;
        private CheckBox togo_linkman;
        private CheckBox vch_memo;
        private CheckBox dt_bill_operdate;
        private CheckBox sheetType;
        private TextBox sheetTitle;
        private Label label25;
        private CheckBox ch_billno;
        private ComboBox cmbWM;
        private Label label4;
        private CheckBox togo_send_opername;
        /// <summary>
        /// Hidden and always unticked by setCheckBoxValue, so the service fee is never offered on
        /// this sheet.
        /// </summary>
        private CheckBox num_service;
        private ComboBox allmoneyFormat;
    }
}
