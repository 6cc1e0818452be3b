/*
 * Brings the SQL Server schema and default settings up to the layout the printing code reads, and
 * reports column layouts and whether the database can be reached. CMDataTable runs a fixed
 * sequence of statements through one PrinterSetContext. Most of them first check syscolumns,
 * sysobjects or cybr_sys_parameter, so a column, table or parameter row that already exists is
 * left as it is. The order of the statements matters: cybr_net_u_set may be dropped before it is
 * recreated and filled, and the copy steps at the end read the rows the create step wrote.
 * GetDataDefine and IsConnectect each open their own context and share no state with CMDataTable
 * or with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;

namespace DRAVAREX.BLL
{
    /// <summary>
    /// Stateless; every public method creates and disposes its own PrinterSetContext, so the
    /// methods can be called in any order.
    /// </summary>
    public class SystemDbManager
    {
        /// <summary>
        /// Safe to call on every start-up because each change is guarded; after a first successful
        /// run, a rerun adds no column or row that is already present.
        /// </summary>
        public void CMDataTable()
        {
            // Every statement goes through this one context in source order. If one throws, the
            // exception leaves the using block and the later statements do not run. Statements
            // that already ran are not undone by this method.
            using (PrinterSetContext context = new PrinterSetContext())
            {
                // Each column is looked up in syscolumns by table object_id and column name before
                // ALTER TABLE runs. New cybr_cp_project columns are nullable with no default, so
                // existing rows get NULL in them.
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='int_baksolu1') begin\r\nalter table cybr_cp_project\r\nadd [int_baksolu1] [int]  null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='int_font') begin\r\nalter table cybr_cp_project\r\nadd [int_font] [int]  null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_alarm') begin\r\nalter table cybr_cp_project\r\nadd [ch_alarm] [char] (1) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_color') begin\r\nalter table cybr_cp_project\r\nadd [ch_color] [char] (1) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='vch_alarmorder') begin\r\nalter table cybr_cp_project\r\nadd [vch_alarmorder] [varchar] (20) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_gsorder') begin\r\nalter table cybr_cp_project\r\nadd [ch_gsorder] [char] (1) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_print_name') begin\r\nalter table cybr_cp_project\r\nadd [ch_print_name] [char] (1) null\r\nend");
                // Unguarded but repeatable: isnull turns NULL into '0', so rows holding NULL or
                // any value other than '1' are set to '1'. Rows already at '1' are not touched.
                context.ExecuteCommand("Update cybr_cp_project Set ch_prnstate = '1' where isnull(ch_prnstate, '0') <> '1'");
                // A parameter row is inserted with vch_value '0' only when its vch_parameter name
                // is absent. A value changed later is therefore kept on every rerun, and the same
                // pattern repeats for each cp_print_* and cp_suit_name parameter below.
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_english') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_english','0','品名打印成英文名称')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_chinese') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_chinese','0','品名同时打印成中文名称')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_suit_name') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_suit_name','0','不打印主套餐名称')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_pricea') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_pricea','0','厨打打印特价')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_discount') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_discount','0','厨打打印折扣')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_allowance') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_allowance','0','厨打打印让')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_mcount') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_mcount','0','厨打打印兑')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_present') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_present','0','厨打打印赠送')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_pmoney') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_pmoney','0','厨打打印优惠券')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_out_order') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_out_order','0','出品打印顺序')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_cd_order') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_cd_order','0','厨打打印顺序')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_big_class') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_big_class','0','一桌一单按大类打印')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_small_class') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_small_class','0','一桌一单按小类打印')\r\nend");
                context.ExecuteCommand("if not exists(select * from cybr_sys_parameter where vch_parameter='cp_print_cd_memo') begin\r\ninsert into cybr_sys_parameter(vch_parameter,vch_value,vch_explain)\r\nvalues('cp_print_cd_memo','0','厨打单单注位置')\r\nend");
                // printcolor is NOT NULL with default 0, so every existing cybr_bt_cp row is
                // filled with 0 when the column is added. The following four statements write this
                // column and therefore must come after this one.
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_bt_cp') and name='printcolor') begin\r\nalter table cybr_bt_cp\r\nadd [printcolor] [bit] default(0) not null\r\nend");
                // Moves the older flag parameters onto the new column. If cp_add_red exists with
                // value '1', rows whose vch_typeno is '3', '4' or '31' get printcolor=1, and the
                // parameter row is deleted so the conversion runs at most once. If the value is
                // '0', nothing is updated and the parameter row stays. The next three statements
                // follow the same pattern for other parameters and type codes.
                context.ExecuteCommand("if exists(select * from cybr_sys_parameter where vch_parameter='cp_add_red' and vch_value='1') begin\r\n\tupdate cybr_bt_cp set printcolor=1 where vch_typeno in('3','4','31')\r\n\tdelete from cybr_sys_parameter where vch_parameter='cp_add_red'\r\n\tend");
                // For example, with cp_back_red='1', the rows with vch_typeno 'T' or 'P' become
                // printcolor=1 and cp_back_red is removed. A second run then finds no such
                // parameter and changes nothing.
                context.ExecuteCommand("if exists(select * from cybr_sys_parameter where vch_parameter='cp_back_red' and vch_value='1') begin\r\nupdate cybr_bt_cp set printcolor=1 where vch_typeno in('T','P')\r\ndelete from cybr_sys_parameter where vch_parameter='cp_back_red'\r\nend");
                context.ExecuteCommand("if exists(select * from cybr_sys_parameter where vch_parameter='cp_change_red' and vch_value='1') begin\r\nupdate cybr_bt_cp set printcolor=1 where vch_typeno in('D','R','D1')\r\ndelete from cybr_sys_parameter where vch_parameter='cp_change_red'\r\nend");
                context.ExecuteCommand("if exists(select * from cybr_sys_parameter where vch_parameter='cp_hurry_red' and vch_value='1') begin\r\nupdate cybr_bt_cp set printcolor=1 where vch_typeno in('9','H')\r\ndelete from cybr_sys_parameter where vch_parameter='cp_hurry_red'\r\nend\r\n");
                // Same nullable add-column guard as above. It is applied to cybr_cp_project here
                // and to cybr_bt_cp in the next statement.
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_cp_code') begin\r\nalter table cybr_cp_project\r\nadd [ch_cp_code] [char] (1) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_bt_cp') and name='vch_typenewname') begin\r\nalter table cybr_bt_cp\r\nadd [vch_typenewname] [varchar] (20) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='int_apnum') begin\r\nalter table cybr_cp_project\r\nadd [int_apnum] [int]  null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='int_bpnum') begin\r\nalter table cybr_cp_project\r\nadd [int_bpnum] int null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_repno2') begin\r\nalter table cybr_cp_project\r\nadd [ch_repno2] varchar(4) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_repno3') begin\r\nalter table cybr_cp_project\r\nadd [ch_repno3] varchar(4) null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_bp_print') begin\r\nalter table cybr_cp_project\r\nadd [ch_bp_print] char null\r\nend");
                context.ExecuteCommand("if not exists(select * from syscolumns where id=object_id('cybr_cp_project') and name='ch_ap_print') begin\r\nalter table cybr_cp_project\r\nadd [ch_ap_print] char null\r\nend");
                // Drops cybr_net_u_set when it exists as a user table ('U') but lacks var_type or
                // var_value1. The rows in that table are lost. It has to run before the create
                // statement below, which then rebuilds the table with the full column set and its
                // default rows.
                context.ExecuteCommand(" if\r\nexists(select 1 from sysobjects where id = object_id('cybr_net_u_set') and type = 'U') and\r\n (not exists(select * from syscolumns where id=object_id('cybr_net_u_set') and name='var_type') or\r\n not exists(select * from syscolumns where id=object_id('cybr_net_u_set') and name='var_value1')) begin\r\ndrop table cybr_net_u_set\r\nend");
                // Runs only while cybr_cp_table_print.ch_tableno is typed varchar (joined through
                // systypes.xusertype). The primary key constraint is dropped first because a
                // column in a primary key cannot be altered, then the column becomes char(4) NOT
                // NULL and the clustered key is re-added. Once the column is char, the check fails
                // and nothing runs again.
                context.ExecuteCommand(" if exists(select syscolumns.* from syscolumns,systypes\r\nwhere id=object_id('cybr_cp_table_print') and syscolumns.name='ch_tableno'\r\nand systypes.name='varchar'\r\nand systypes.xusertype = syscolumns.xusertype) begin\r\nalter table cybr_cp_table_print drop constraint PK_CYBR_CP_TABLE_PRINT\r\nalter table cybr_cp_table_print alter column ch_tableno char(4) not null\r\nalter table cybr_cp_table_print add constraint PK_CYBR_CP_TABLE_PRINT primary key clustered(ch_tableno) \r\nend");
                // The column is nullable and its DEFAULT 'N' is added without WITH VALUES, so
                // existing rows hold NULL. Only later inserts that omit the column receive 'N'.
                // The same applies to the ch_finishflag and ch_mcountflag additions below.
                context.ExecuteCommand("           IF NOT EXISTS(SELECT 1 FROM syscolumns WHERE id = OBJECT_ID('cybr_u_cp_detail') AND name = 'ch_allowanceflag')\r\n\tALTER TABLE cybr_u_cp_detail ADD ch_allowanceflag CHAR(1) DEFAULT 'N'\r\n");
                context.ExecuteCommand("IF NOT EXISTS(SELECT 1 FROM syscolumns WHERE name = 'ch_workno' AND id = OBJECT_ID('cybr_u_cp'))\r\nbegin\r\n\tALTER TABLE cybr_u_cp ADD ch_workno varchar(20) NULL\r\nend");
                context.ExecuteCommand("IF NOT EXISTS(SELECT 1 FROM syscolumns WHERE name = 'ch_finishflag' AND id = OBJECT_ID('cybr_u_cp'))\r\nBegin\r\n\tALTER TABLE cybr_u_cp ADD ch_finishflag CHAR(1) NULL DEFAULT('N')  \r\nEnd");
                context.ExecuteCommand("  IF NOT EXISTS(SELECT 1 FROM syscolumns WHERE id = OBJECT_ID('cybr_u_cp_detail') AND name = 'ch_mcountflag ')\r\n\tALTER TABLE cybr_u_cp_detail ADD ch_mcountflag  CHAR(1) DEFAULT 'N'\r\n");
                // Does nothing unless cybr_net_u_orderdish exists. New column rows are NULL for
                // existing data, and the default 0 applies to later inserts.
                context.ExecuteCommand("  if exists(select 1 from sysobjects where id = object_id('cybr_net_u_orderdish')) and (not exists (select 1 from syscolumns a ,sysobjects b where a.id = b.id and b.name = 'cybr_net_u_orderdish' and a.name = 'num_price_add_tmp')) \r\n\tbegin Alter table cybr_net_u_orderdish add  num_price_add_tmp numeric(10,2) NULL DEFAULT 0 end\r\n");
                // Creates cybr_net_u_set and seeds it only when the table is absent, so the seed
                // rows are never reapplied to an existing table. Each setting has three value
                // columns (var_value, var_value1, var_value2) and is keyed by the pair var_name
                // and var_type. The identity int_flowid is the only declared key, so nothing in
                // the table stops duplicate var_name/var_type pairs. Type '2' and type '3' get the
                // same setting names with different values. For example, suitprintType is '1'
                // under type '2' and '0' under type '3', and many var_value1/var_value2 entries
                // are 'N' for type '3'.
                context.ExecuteCommand("if not exists(select 1 from sysobjects where id = object_id('cybr_net_u_set') and type = 'U')\r\nbegin\r\n\tcreate table cybr_net_u_set(\r\n\t\tint_flowid int IDENTITY(1,1) NOT NULL,\r\n\t\tvar_name varchar(50) NOT NULL,--设置名称\r\n\t\tvar_desc varchar(50) NOT NULL ,--设置说明\r\n\t\tvar_value varchar(100) NOT NULL ,--设置值\r\n\t\tvar_value1 varchar(100) NOT NULL ,--设置值\r\n\t\tvar_value2 varchar(100) NOT NULL ,--设置值\r\n        var_type char(1), --预打帐单,总单\r\n\t\tprimary key (int_flowID)\r\n\t\t);\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('sheetTitle','标题','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('sheetType','帐单标识','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('ch_payno','前5位','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_waitername','服务员','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_waiterid','服务员id','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_pay_opername','收银员','N','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_pay_operID','收银员id','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('printclos','列头','品名                 数量 金额','2',\r\n'品名                   数量 价格   金额',\r\n'品名                    数量  价格   金额');\r\n\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('presentflag','赠送标识','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('suitflag','套菜标识','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('dishename','品名打印成英文','N','2','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('specflag','特价标识','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('disflag','折扣标识','N','2','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('backflag','打印退菜品','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('voucherflag','优惠券标识','N','2','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('memoflag','打印做法','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('addflag','打印加料','Y','2','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('classnumflag','菜品分类统计','N','2','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('onlyclassflag','只打印分类不打印明细','N','2','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('servername','服务费别名','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle1','尾语1','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle2','尾语2','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle3','尾语3','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle4','尾语4','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('softinfo1','电话1','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('softinfo2','电话2','','2','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('softerwarename','思迅软件','思迅软件','2','思迅软件','思迅软件');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('suitprintType','套菜打印方式','1','2','1','1');\r\n\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('sheetTitle','标题','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('sheetType','帐单标识','Y','3','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('ch_payno','前5位','Y','3','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_waitername','服务员','Y','3','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_waiterid','服务员id','Y','3','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_pay_opername','收银员','Y','3','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('vch_pay_operID','收银员id','Y','3','Y','Y');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('printclos','列头','品名                 数量 金额','3',\r\n'品名                   数量 价格   金额',\r\n'品名                    数量  价格   金额');\r\n\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('presentflag','赠送标识','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('suitflag','套菜标识','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('dishename','品名打印成英文','N','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('specflag','特价标识','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('disflag','折扣标识','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('backflag','打印退菜品','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('voucherflag','优惠券标识','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('memoflag','打印做法','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('addflag','打印加料','Y','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('classnumflag','菜品分类统计','N','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('onlyclassflag','只打印分类不打印明细','N','3','N','N');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('servername','服务费别名','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle1','尾语1','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle2','尾语2','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle3','尾语3','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('endTitle4','尾语4','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('softinfo1','电话1','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('softinfo2','电话2','','3','','');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('softerwarename','思迅软件','思迅软件','3','思迅软件','思迅软件');\r\ninsert into cybr_net_u_set\r\n(var_name,var_desc,var_value,var_type,var_value1,var_value2)\r\nvalues\r\n('suitprintType','套菜打印方式','0','3','0','0');\r\nend\r\n\t");
                // Copies every type '3' row as a type '4' row, but only when no type '4' row
                // exists yet. This must follow the create step so a freshly built table has type
                // '3' rows to copy. If there are no type '3' rows, nothing is inserted and the
                // copy is attempted again on the next run.
                context.ExecuteCommand("IF NOT EXISTS ( SELECT 1 FROM cybr_net_u_set WHERE var_type = '4') \r\n                                    BEGIN \r\n                                    INSERT INTO dbo.cybr_net_u_set \r\n\t\t                            (var_name,var_desc,var_value,var_value1,var_value2,var_type) \r\n                                    SELECT var_name,var_desc,var_value ,var_value1 ,var_value2 ,'4'          \r\n                                    FROM cybr_net_u_set \r\n                                    WHERE var_type = '3' \r\n                                    END \r\n                                 ");
                // Same copy rule, from type '2' to type '1'. Because the guard checks for any type
                // '1' row, settings edited later under type '1' are never overwritten.
                context.ExecuteCommand("IF NOT EXISTS (SELECT 1 FROM cybr_net_u_set WHERE var_type = '1') \r\n                                    BEGIN\r\n                                    INSERT INTO dbo.cybr_net_u_set \r\n\t\t                            (var_name,var_desc,var_value,var_value1,var_value2,var_type) \r\n                                    SELECT var_name,var_desc,var_value,var_value1,var_value2,'1'          \r\n                                    FROM cybr_net_u_set WHERE var_type = '2' \r\n                                    END  \r\n                                 ");
            }

           
        } 

        /// <summary>
        /// Maps each of three table names to its column names in colorder order. The dictionary
        /// always has exactly these three keys.
        /// </summary>
        public Dictionary<string, List<string>> GetDataDefine()
        {
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            using (PrinterSetContext context = new PrinterSetContext())
            {
                // If the table does not exist, object_id returns NULL, the id comparison matches
                // nothing, and the list is empty rather than an error.
                List<string> names = context.ExecuteQuery<string>(string.Format("select [name] from syscolumns where [id]=object_id('cybr_u_cp') order by colorder"),1).ToList();
                result.Add("cybr_u_cp", names);
                // dt_orderdate and vch_chktext are left out, so callers using this list never see
                // those two cybr_u_cp_detail columns.
                names = context.ExecuteQuery<string>(string.Format("select [name] from syscolumns where [id]=object_id('cybr_u_cp_detail') and [name] not in('dt_orderdate','vch_chktext') order by colorder"), 1).ToList();
                result.Add("cybr_u_cp_detail", names);
                names = context.ExecuteQuery<string>(string.Format("select [name] from syscolumns where [id]=object_id('cybr_cp_orderdish_memo') order by colorder"),1).ToList();
                result.Add("cybr_cp_orderdish_memo", names);
            }
            // Returned only after the context is disposed; the lists are already materialised by
            // ToList, so they do not depend on the closed context.
            return result;
        }

        /// <summary>
        /// Probes the database by running a trivial query. It returns true only when opening the
        /// context and executing the command both succeed.
        /// </summary>
        public bool IsConnectect()
        {
            try
            {
                using (PrinterSetContext context = new PrinterSetContext())
                {
                    // Any query that touches the database would do; its rows are not read, only
                    // whether the call throws.
                    context.ExecuteCommand("select top 1 * from syscolumns");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every exception, whether from the connection, the SQL or anything else, is
                // reported the same way: as false.
                return false;
            }
        }
    }
}
