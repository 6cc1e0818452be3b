-- issrestv6: the tables and the view that DRAVAREX maps (PirnterTaskDataContext, PrinterSetContext,
-- SheetSetDataContext, PrinterMOD.DB_cybr_bt_tableDataContext) or queries, with the column types of
-- the entity attributes. Columns and tables that SystemDbManager.CMDataTable adds at start
-- (cybr_cp_project's print options, cybr_bt_cp.printcolor and vch_typenewname, cybr_u_cp.ch_workno
-- and ch_finishflag, cybr_u_cp_detail's flags, cybr_net_u_set with its rows) are left to it.
-- Batches are separated by GO.

CREATE TABLE [dbo].[cybr_sys_parameter] (
	[vch_parameter] varchar(20) NOT NULL,
	[vch_value] varchar(60) NULL,
	[vch_explain] varchar(40) NULL,
	[vch_x] varchar(10) NULL,
	[vch_y] varchar(10) NULL,
	[vch_width] varchar(10) NULL,
	[vch_height] varchar(10) NULL,
	[vch_fontsize] varchar(10) NULL,
	[vch_fontweight] varchar(10) NULL,
	[vch_alignment] varchar(10) NULL,
	[vch_type] varchar(10) NULL,
	[vch_group] varchar(10) NULL,
	PRIMARY KEY ([vch_parameter])
)
GO

CREATE TABLE [dbo].[cybr_bt_table] (
	[ch_tableno] char(4) NOT NULL,
	[vch_tablename] varchar(12) NOT NULL,
	[ch_typeno] char(2) NULL,
	[int_person] int NULL,
	[ch_areano] char(2) NULL,
	PRIMARY KEY ([ch_tableno])
)
GO

CREATE TABLE [dbo].[cybr_u_togo] (
	[ch_billno] char(15) NOT NULL,
	[num_cost] decimal(10,2) NULL,
	[num_discount] decimal(10,2) NULL,
	[num_present] decimal(10,2) NULL,
	[num_blotout] decimal(10,2) NULL,
	[num_intend] decimal(10,2) NULL,
	[vch_togo_operID] varchar(6) NULL,
	[vch_address] varchar(60) NULL,
	[vch_person] varchar(16) NULL,
	[vch_tel] varchar(20) NULL,
	[vch_operID] varchar(6) NULL,
	[dt_operdate] datetime NULL,
	[dt_deliver] datetime NULL,
	[ch_payflag] char(1) NULL,
	[ch_payno] char(15) NULL,
	[ch_upflag] char(1) NULL,
	[vch_memo] varchar(200) NULL,
	[ch_wxpayno] varchar(100) NULL,
	[ch_state] char(1) NULL,
	PRIMARY KEY ([ch_billno])
)
GO

CREATE TABLE [dbo].[cybr_cp_area] (
	[int_areaid] int NOT NULL,
	[vch_name] varchar(30) NOT NULL,
	PRIMARY KEY ([int_areaid])
)
GO

CREATE TABLE [dbo].[cybr_bt_dish_type] (
	[ch_typeno] char(4) NOT NULL,
	[vch_typename] varchar(20) NULL,
	[ch_seriesno] char(2) NULL,
	[ch_giftflag] char(1) NULL,
	[num_giftunit] decimal(10,2) NULL,
	[num_giftamount] decimal(10,2) NULL,
	[ch_labelprint_flag] char(1) NULL,
	[ch_tokenflag] char(1) NULL,
	[vch_picname] varchar(128) NULL,
	PRIMARY KEY ([ch_typeno])
)
GO

CREATE TABLE [dbo].[cybr_bt_table_area] (
	[ch_areano] char(2) NOT NULL,
	[vch_areaname] varchar(12) NOT NULL,
	PRIMARY KEY ([ch_areano])
)
GO

CREATE TABLE [dbo].[cybr_stbr_material] (
	[ch_materialno] char(7) NOT NULL,
	[vch_subno] varchar(20) NULL,
	[vch_materialname] varchar(30) NOT NULL,
	[vch_spell] varchar(15) NULL,
	[ch_material_seriesno] char(2) NOT NULL,
	[ch_material_typeno] char(4) NOT NULL,
	[ch_material_unitno] char(3) NOT NULL,
	[ch_material_stock_unitno] char(3) NULL,
	[ch_material_sales_unitno] char(3) NULL,
	[num_material_unit_rate] decimal(10,2) NULL,
	[num_max] decimal(10,2) NULL,
	[num_min] decimal(10,2) NULL,
	[num_price] decimal(18,4) NULL,
	[ch_auto_subtract] char(1) NULL,
	[ch_half] char(1) NULL,
	[ch_stopflag] varchar(1) NULL,
	[ch_providerno] char(4) NULL,
	[ch_downflag] char(1) NULL,
	[ch_stock] char(1) NULL,
	[vch_spec] char(20) NULL,
	[ch_min_unitno] char(3) NULL,
	[num_min_rate] decimal(10,2) NULL,
	[stock_price] decimal(10,4) NULL,
	[ch_material_spellflag] char(1) NULL,
	[ch_spell_price] decimal(10,2) NULL,
	[ch_weight] char(1) NULL,
	[ch_check] char(1) NULL,
	[vch_memo] varchar(100) NULL,
	PRIMARY KEY ([ch_materialno])
)
GO

CREATE TABLE [dbo].[cybr_stbr_material_type] (
	[ch_material_typeno] char(4) NOT NULL,
	[vch_material_typename] varchar(20) NOT NULL,
	[ch_material_seriesno] char(2) NOT NULL,
	PRIMARY KEY ([ch_material_typeno])
)
GO

CREATE TABLE [dbo].[cybr_stbr_material_series] (
	[ch_material_seriesno] char(2) NOT NULL,
	[vch_material_seriesname] varchar(20) NOT NULL,
	PRIMARY KEY ([ch_material_seriesno])
)
GO

CREATE TABLE [dbo].[cybr_bt_cp] (
	[vch_typeno] varchar(16) NOT NULL,
	[vch_typename] varchar(20) NOT NULL,
	[ch_flag] varchar(1) NULL,
	PRIMARY KEY ([vch_typeno])
)
GO

CREATE TABLE [dbo].[cybr_bt_dish] (
	[ch_dishno] char(7) NOT NULL,
	[vch_subno] varchar(20) NULL,
	[vch_dishname] varchar(30) NULL,
	[vch_spell] varchar(15) NULL,
	[vch_english] varchar(40) NULL,
	[ch_seriesno] char(2) NULL,
	[ch_typeno] char(4) NULL,
	[ch_unitno] char(3) NULL,
	[vch_spec] varchar(20) NULL,
	[Ch_lowflag] char(1) NULL,
	[Ch_tempflag] char(1) NULL,
	[Ch_editnumflag] char(1) NULL,
	[ch_serviceflag] char(1) NULL,
	[num_price1] decimal(10,2) NULL,
	[Num_price2] decimal(10,2) NULL,
	[Num_price3] decimal(10,2) NULL,
	[num_m_price1] decimal(10,2) NULL,
	[Num_m_price2] decimal(10,2) NULL,
	[Num_m_price3] decimal(10,2) NULL,
	[ch_stopflag] char(1) NULL,
	[ch_suitflag] char(1) NULL,
	[ch_curflag] char(1) NULL,
	[ch_discount] char(1) NULL,
	[ch_downflag] char(1) NULL,
	[ch_dishflag] char(1) NULL,
	[ch_dishtype] char(1) NULL,
	[num_dish_deduct] decimal(10,2) NULL,
	[int_dish_deduct] decimal(10,2) NULL,
	[ch_deductflag] char(1) NULL,
	[ch_deducttype] char(1) NULL,
	[Num_deduct] decimal(10,2) NULL,
	[Int_deduct] decimal(10,2) NULL,
	[ch_saleflag] char(1) NULL,
	[ch_saletype] char(1) NULL,
	[num_sale] decimal(10,2) NULL,
	[int_sale_deduct] decimal(10,2) NULL,
	[Ch_deptno] char(2) NULL,
	[dt_build] datetime NULL,
	[ch_spellflag] char(1) NULL,
	[ch_eatflag] char(1) NOT NULL,
	[ch_itemflag] char(1) NULL,
	[ch_materialno] char(7) NULL,
	PRIMARY KEY ([ch_dishno])
)
GO

CREATE TABLE [dbo].[cybr_bt_dish_series] (
	[ch_seriesno] char(2) NOT NULL,
	[vch_seriesname] varchar(20) NULL,
	PRIMARY KEY ([ch_seriesno])
)
GO

CREATE TABLE [dbo].[cybr_bt_table_type] (
	[ch_typeno] char(2) NOT NULL,
	[vch_typename] varchar(12) NOT NULL,
	[vch_picname] varchar(64) NULL,
	[ch_pricekind] char(1) NULL,
	[ch_service_mode] char(1) NULL,
	[ch_serviceflag] char(1) NULL,
	[int_start_minute] int NULL,
	[num_start_amount] decimal(10,2) NULL,
	[int_unit_minute] int NULL,
	[num_unit_amount] decimal(10,2) NULL,
	[int_over] int NULL,
	[num_ration] decimal(10,2) NULL,
	[int_rate] int NULL,
	[num_max_service] decimal(10,2) NULL,
	[ch_low_mode] char(1) NULL,
	[num_lowcost] decimal(10,2) NULL,
	[int_begin_time] int NULL,
	[ch_service_discountflag] char(1) NULL,
	[ch_period_mode] char(1) NULL,
	[ch_service_lower] char(1) NULL,
	PRIMARY KEY ([ch_typeno])
)
GO

CREATE TABLE [dbo].[cybr_cp_dish_print] (
	[ch_dishno] char(7) NOT NULL,
	[ch_kind] char(1) NOT NULL,
	[ch_cpmode] char(1) NULL,
	[int_id] int NULL,
	[int_id2] int NULL,
	[int_id3] int NULL,
	[int_areaid] int NULL,
	[int_areaid2] int NULL,
	[int_areaid3] int NULL,
	[ch_outmode] char(1) NULL,
	[int_outid1] int NULL,
	[int_outid2] int NULL,
	[int_outid3] int NULL,
	[int_areaout1] int NULL,
	[int_areaout2] int NULL,
	[int_areaout3] int NULL,
	[int_outminute] int NULL,
	[int_outminute2] int NULL,
	[ch_outflag] char(1) NULL,
	PRIMARY KEY ([ch_dishno], [ch_kind])
)
GO

CREATE TABLE [dbo].[cybr_cp_project] (
	[ch_repno4] varchar(4) NULL,
	[int_wmnum] int NULL,
	[ch_wm_print] char(1) NULL,
	[int_id] int NOT NULL,
	[vch_name] varchar(20) NOT NULL,
	[ch_deptno] char(2) NULL,
	[ch_print_mode] char(1) NULL,
	[ch_bill_type] char(1) NULL,
	[int_cpnum] int NULL,
	[int_outnum] int NULL,
	[int_printer] int NULL,
	[ch_printer_mode] char(1) NULL,
	[vch_printer1] varchar(50) NULL,
	[vch_printer2] varchar(50) NULL,
	[vch_printer3] varchar(50) NULL,
	[vch_port_printer] varchar(50) NULL,
	[vch_port] varchar(10) NULL,
	[vch_sheep] varchar(10) NULL,
	[ch_printcut] char(1) NULL,
	[int_space] int NULL,
	[ch_prnstate] varchar(20) NULL,
	[int_baksolu] int NULL,
	[handshaking] int NULL,
	[solu_valid] int NULL,
	[comm_parm] varchar(20) NULL,
	[prn_speed] int NULL,
	[ch_ipaddress] char(15) NULL,
	[int_outtime] int NULL,
	[bt_cp_code] bit NULL,
	[ch_repno] varchar(4) NULL,
	[ch_repno1] varchar(4) NULL,
	[ch_dot] char(1) NULL,
	[ch_cp_print] char(1) NOT NULL,
	[ch_out_print] char(1) NOT NULL,
	[vch_printtruename] varchar(30) NULL,
	PRIMARY KEY ([int_id])
)
GO

CREATE TABLE [dbo].[cybr_cp_table_print] (
	[ch_tableno] char(4) NOT NULL,
	[int_id] int NULL,
	[int_id2] int NULL,
	[int_id3] int NULL,
	PRIMARY KEY ([ch_tableno])
)
GO

CREATE TABLE [dbo].[cybr_net_u_orderdish_memo] (
	[int_flowid] int NOT NULL,
	[int_printid] int NOT NULL,
	[ch_billno] char(15) NULL,
	[ch_tableno] char(4) NULL,
	[int_id] int NOT NULL,
	[int_pm_id] int NOT NULL,
	[ch_type] char(1) NULL,
	[ch_no] varchar(10) NULL,
	[vch_print_memo] varchar(50) NULL,
	[ch_material_unitno] char(3) NULL,
	[vch_material_unitname] varchar(50) NULL,
	[num_num] decimal(10,2) NOT NULL,
	[num_back] decimal(10,2) NULL,
	[num_price_add] decimal(10,2) NOT NULL,
	[ch_hand] char(1) NOT NULL,
	[ch_weight] char(1) NULL,
	PRIMARY KEY ([int_flowid])
)
GO

CREATE TABLE [dbo].[cybr_pr_format] (
	[Ft_no] varchar(4) NOT NULL,
	[Ft_name] varchar(30) NULL,
	[Ft_type] char(1) NULL,
	[Ft_enabled] char(1) NULL,
	[Ft_init] char(1) NULL,
	[Ft_left] decimal(18,2) NULL,
	[Ft_width] decimal(18,2) NULL,
	[Ft_head] char(1) NULL,
	[int_num] int NULL,
	PRIMARY KEY ([Ft_no])
)
GO

CREATE TABLE [dbo].[cybr_pr_format_detail] (
	[Ft_no] varchar(4) NOT NULL,
	[Ft_de] varchar(12) NOT NULL,
	[Ft_num] int NULL,
	[Ft_area] char(1) NULL,
	[Ft_item] varchar(30) NULL,
	[Ft_item_name] varchar(30) NULL,
	[Ft_item_type] varchar(24) NULL,
	[Ft_caption] varchar(64) NULL,
	[Ft_data_type] varchar(24) NULL,
	[Ft_data_fr] varchar(24) NULL,
	[Ft_font_type] int NULL,
	[Ft_row_spacing] int NULL,
	[Ft_alignment] varchar(12) NULL,
	[Ft_itemwidth] int NULL,
	[Ft_overflag] varchar(12) NULL,
	[Ft_newline] char(1) NULL,
	[Ft_remark] varchar(255) NULL,
	[Ft_nsum] int NULL,
	[Ft_font_color] int NULL,
	[ft_note] varchar(7) NOT NULL,
	[ft_max] int NULL,
	[ft_linetype] char(1) NOT NULL,
	PRIMARY KEY ([Ft_no], [Ft_de])
)
GO

CREATE TABLE [dbo].[cybr_pr_format_detail_default] (
	[Ft_no] int NOT NULL,
	[Ft_de] varchar(12) NOT NULL,
	[Ft_num] int NULL,
	[Ft_area] char(1) NULL,
	[Ft_item] varchar(30) NULL,
	[Ft_item_name] varchar(30) NULL,
	[Ft_item_type] varchar(24) NULL,
	[Ft_caption] varchar(64) NULL,
	[Ft_data_type] varchar(24) NULL,
	[Ft_data_fr] varchar(24) NULL,
	[Ft_font_type] int NULL,
	[Ft_row_spacing] int NULL,
	[Ft_alignment] varchar(12) NULL,
	[Ft_itemwidth] int NULL,
	[Ft_overflag] varchar(12) NULL,
	[Ft_newline] char(1) NULL,
	[Ft_remark] varchar(255) NULL,
	[Ft_nsum] int NULL,
	[Ft_font_color] int NULL,
	[ft_note] varchar(7) NOT NULL,
	[ft_max] int NULL,
	[ft_linetype] char(1) NOT NULL,
	PRIMARY KEY ([Ft_no])
)
GO

CREATE TABLE [dbo].[cybr_pr_item] (
	[Ft_item] varchar(30) NOT NULL,
	[Ft_item_name] varchar(30) NULL,
	[Ft_item_type] varchar(24) NULL,
	[Ft_area] char(1) NULL,
	[Ft_data_type] varchar(24) NULL,
	[Ft_data_fr] varchar(24) NULL,
	[Ft_alignment] varchar(12) NULL,
	[Ft_font_type] int NULL,
	[Ft_row_spacing] int NULL,
	[Ft_itemwidth] int NULL,
	[Ft_overflag] varchar(12) NULL,
	[Ft_enabled] char(1) NULL,
	[Ft_font_color] int NULL,
	[ft_type] char(1) NULL,
	PRIMARY KEY ([Ft_item])
)
GO

CREATE TABLE [dbo].[cybr_pr_printstyle] (
	[ancestor] int NOT NULL,
	[descendant] int NOT NULL,
	[path_len] int NOT NULL
)
GO

CREATE TABLE [dbo].[cybr_u_cp_detail] (
	[suit_unitname] varchar(6) NULL,
	[cp_suit_name_english] varchar(50) NULL,
	[suitname_english] varchar(50) NULL,
	[vch_dinname_english] varchar(50) NULL,
	[ch_faviurable] char(1) NULL,
	[ch_specialflag] char(1) NULL,
	[ch_consult] char(1) NULL,
	[int_flowID] int NOT NULL,
	[int_id] int NOT NULL,
	[int_orderid] int NULL,
	[ch_billno] varchar(15) NULL,
	[ch_tableno] varchar(10) NULL,
	[ch_dishno] char(7) NOT NULL,
	[vch_dishname] varchar(30) NULL,
	[vch_english] varchar(40) NULL,
	[vch_spec] varchar(20) NULL,
	[vch_unit] varchar(6) NULL,
	[num_num] decimal(10,2) NULL,
	[num_price] decimal(10,2) NULL,
	[int_barcode] int NULL,
	[num_price_add] decimal(10,2) NULL,
	[ch_suitflag] char(1) NULL,
	[ch_presentflag] char(1) NULL,
	[cp_suit_name] varchar(30) NULL,
	[vch_serice] varchar(30) NULL,
	[vch_type] varchar(30) NULL,
	[vch_waitid] varchar(10) NULL,
	[vch_waiter] varchar(20) NULL,
	[int_flowid_master] int NULL,
	[suitname] varchar(30) NULL,
	[vch_memo] varchar(50) NULL,
	[num_suitflag] decimal(10,2) NULL DEFAULT 0,
	[num_suitflag_price] decimal(10,2) NULL,
	[num_suitflag_amt] decimal(10,2) NULL,
	[vch_dinname] varchar(30) NULL,
	[vch_chktext] varchar(50) NULL,
	[dt_orderdate] datetime NULL,
	PRIMARY KEY ([int_flowID], [int_id])
)
GO

CREATE TABLE [dbo].[cybr_net_u_orderdish] (
	[int_flowid] int NOT NULL,
	[int_printid] int NOT NULL,
	[int_orderflowid] int NOT NULL,
	[ch_billno] char(15) NULL,
	[ch_tableno] char(4) NULL,
	[int_id] int NOT NULL,
	[ch_dishno] char(7) NULL,
	[ch_dishname] varchar(50) NULL,
	[vch_english] varchar(40) NULL,
	[ch_typeno] char(2) NULL,
	[ch_typename] varchar(50) NULL,
	[ch_seriesno] char(2) NULL,
	[ch_seriesname] varchar(50) NULL,
	[vch_spec] char(20) NULL,
	[ch_unitno] char(3) NULL,
	[vch_unitname] varchar(50) NULL,
	[int_suititem] int NULL,
	[num_num] decimal(10,2) NULL,
	[num_back] decimal(10,2) NULL,
	[num_price] decimal(18,4) NULL,
	[num_price_org] decimal(10,2) NULL,
	[num_price_add] decimal(10,2) NULL,
	[int_discount] int NULL,
	[ch_consult] char(1) NULL,
	[ch_suitflag] char(1) NULL,
	[ch_suitno] varchar(50) NULL,
	[ch_suitname] varchar(50) NULL,
	[ch_presentflag] char(1) NULL,
	[ch_hungflag] char(1) NULL,
	[vch_operID] varchar(6) NULL,
	[vch_opername] varchar(20) NULL,
	[dt_operdate] datetime NULL,
	[vch_computer] varchar(50) NULL,
	[ch_payno] char(15) NULL,
	[vch_waiterid] varchar(50) NULL,
	[vch_waitername] varchar(50) NULL,
	[parent_flowid] int NULL,
	[vch_out_operid] varchar(50) NULL,
	[vch_out_opername] varchar(50) NULL,
	[dt_out_operdate] datetime NULL,
	[ch_orderstate] char(1) NOT NULL,
	[ch_changedishno] varchar(50) NULL,
	[ch_changedishname] varchar(50) NULL,
	[vch_changeenglish] varchar(50) NULL,
	[dt_orderdate] datetime NULL,
	[ch_seat] char(1) NULL,
	[ch_seatdishno] varchar(50) NULL,
	[ch_seatdishname] varchar(50) NULL,
	[vch_seatenglish] varchar(50) NULL,
	[num_price_add_tmp] decimal(10,2) NULL,
	[vch_reason] varchar(200) NULL,
	PRIMARY KEY ([int_flowid])
)
GO

CREATE TABLE [dbo].[cybr_net_u_master] (
	[favor_total] decimal(10,2) NULL,
	[num_cost_org] decimal(10,2) NULL,
	[togo_linkman] varchar(50) NULL,
	[togo_tel] varchar(50) NULL,
	[togo_address] varchar(200) NULL,
	[int_flowid] int NOT NULL,
	[int_printid] int NOT NULL,
	[ch_type] char(1) NOT NULL,
	[ch_billno] char(15) NULL,
	[ch_tableno] char(4) NULL,
	[vch_tablename] varchar(12) NULL,
	[vch_tablename_other] varchar(50) NULL,
	[int_person] int NULL,
	[vch_memo] varchar(200) NULL,
	[vch_operID] varchar(6) NULL,
	[vch_opername] varchar(20) NULL,
	[dt_bill_operdate] datetime NULL,
	[int_print] int NULL,
	[num_deposit] decimal(10,2) NULL,
	[vch_waiterid] varchar(50) NULL,
	[vch_waitername] varchar(50) NULL,
	[vch_markid] varchar(50) NULL,
	[vch_markname] varchar(50) NULL,
	[vch_carid] varchar(50) NULL,
	[ch_payno] char(15) NULL,
	[num_cost] decimal(10,2) NULL,
	[num_discount] decimal(10,2) NULL,
	[num_present] decimal(10,2) NULL,
	[num_service] decimal(10,2) NULL,
	[num_low] decimal(10,2) NULL,
	[num_pay_discount] decimal(10,2) NULL,
	[vch_pay_operID] varchar(50) NULL,
	[vch_pay_opername] varchar(50) NULL,
	[dt_pay_operdate] datetime NULL,
	[num_gift] decimal(10,2) NULL,
	[num_invoice] decimal(10,2) NULL,
	[vch_memberno] varchar(50) NULL,
	[vch_membername] varchar(50) NULL,
	[vch_memeberid] varchar(50) NULL,
	[ch_hqflag] char(1) NULL,
	[num_point] decimal(10,2) NULL,
	[num_point_remain] decimal(10,2) NULL,
	[ch_printflag] char(1) NOT NULL,
	[int_print_projectid] int NOT NULL,
	[ch_getfoodno] varchar(40) NULL,
	[vch_totalname] varchar(50) NULL,
	[num_totalname] decimal(10,2) NULL,
	[togo_send_operid] varchar(50) NULL,
	[togo_send_opername] varchar(50) NULL,
	[dt_deliver] datetime NULL,
	PRIMARY KEY ([int_flowid])
)
GO

CREATE TABLE [dbo].[cybr_cp_orderdish_memo] (
	[int_flowid] int NOT NULL,
	[int_id] int NOT NULL,
	[int_pm_id] smallint NOT NULL,
	[ch_type] char(1) NULL,
	[ch_no] varchar(10) NULL,
	[vch_print_memo] varchar(50) NULL,
	[num_num] decimal(10,2) NOT NULL,
	[num_back] decimal(10,2) NULL,
	[num_price_add] decimal(10,2) NOT NULL,
	[ch_hand] char(1) NOT NULL,
	[ch_weight] char(1) NULL,
	[vch_unitname] varchar(50) NULL,
	PRIMARY KEY ([int_flowid], [int_id], [int_pm_id])
)
GO

CREATE TABLE [dbo].[cybr_u_cp] (
	[int_flowID] int IDENTITY(1,1) NOT NULL,
	[int_print_id] int NOT NULL,
	[vch_name] varchar(20) NULL,
	[vch_type] varchar(16) NULL,
	[ch_billno] char(15) NULL,
	[ch_tableno] char(4) NULL,
	[vch_tablename] varchar(255) NULL,
	[vch_tablename_master] varchar(20) NULL,
	[int_table] int NULL,
	[vch_waitid] varchar(10) NULL,
	[vch_waiter] varchar(20) NULL,
	[vch_operID] varchar(10) NULL,
	[vch_opername] varchar(20) NULL,
	[int_person] int NULL,
	[num_amount] decimal(10,2) NULL,
	[ch_tablename_out] varchar(40) NULL,
	[int_space] int NULL,
	[dt_operdate] datetime NULL,
	[ch_flag] char(1) NULL,
	[dt_printdate] datetime NULL,
	[ch_nocomplete] char(1) NULL,
	[dt_orderdate] datetime NULL,
	[int_count] int NULL,
	[int_print_id_bak] int NULL,
	[vch_sheetmemo] varchar(200) NULL,
	[vch_memo] varchar(40) NULL,
	[num_dinner] int NULL,
	[int_voucherno] int NULL,
	[ch_getfoodno] varchar(40) NULL,
	[dt_deliver] datetime NULL,
	PRIMARY KEY ([int_flowID])
)
GO

CREATE VIEW [dbo].[v_u_togo] AS
SELECT [ch_billno], [num_cost], [num_discount], [num_present], [num_blotout], [num_intend], [vch_togo_operID], [vch_address], [vch_person], [vch_tel], [vch_operID], [dt_operdate], [dt_deliver], [ch_payflag], [ch_payno], [ch_upflag], [vch_memo], [ch_wxpayno], [ch_state]
FROM [dbo].[cybr_u_togo]
GO

CREATE TABLE [dbo].[cybr_net_u_pay_detail] (
	[int_flowid] int NOT NULL,
	[int_printid] int NOT NULL,
	[ch_payno] char(15) NULL,
	[ch_paymodeno] char(2) NULL,
	[num_rate] decimal(10,2) NULL,
	[num_payamount] decimal(10,2) NULL,
	[num_change] decimal(10,2) NULL,
	[num_change_rmb] decimal(10,2) NULL,
	[num_amount_diff] decimal(10,2) NULL,
	[num_realamount] decimal(10,2) NULL,
	[num_face] decimal(10,2) NULL,
	[vch_voucherno] varchar(50) NULL,
	[vch_membername] varchar(50) NULL,
	[num_card_remain] decimal(10,2) NULL,
	[ch_hqflag] char(1) NULL,
	[vch_computer] varchar(50) NULL,
	[vch_memo] varchar(200) NULL,
	[vch_cardno] varchar(50) NULL,
	[vch_no] varchar(50) NULL,
	[vch_paymode] varchar(50) NULL,
	PRIMARY KEY ([int_flowid])
)
GO

CREATE TABLE [dbo].[cybr_cp_area_detail] (
	[int_areaid] int NOT NULL,
	[ch_areano] char(2) NOT NULL,
	[int_id] int NULL,
	PRIMARY KEY ([int_areaid], [ch_areano])
)
GO

-- Parameters the program reads, at the values it falls back to when they are missing.
INSERT INTO [dbo].[cybr_sys_parameter] ([vch_parameter], [vch_value], [vch_explain]) VALUES ('blotout_mode', '2', N'抹零方式')
INSERT INTO [dbo].[cybr_sys_parameter] ([vch_parameter], [vch_value], [vch_explain]) VALUES ('blotout_round', '2', N'抹零舍入')
INSERT INTO [dbo].[cybr_sys_parameter] ([vch_parameter], [vch_value], [vch_explain]) VALUES ('round_mode', '3', N'舍入方式')
INSERT INTO [dbo].[cybr_sys_parameter] ([vch_parameter], [vch_value], [vch_explain]) VALUES ('net_cp_token_fix', '1', N'厨打令牌')
INSERT INTO [dbo].[cybr_sys_parameter] ([vch_parameter], [vch_value], [vch_explain]) VALUES ('cp_call_alias', '', N'叫起单别名')
INSERT INTO [dbo].[cybr_sys_parameter] ([vch_parameter], [vch_value], [vch_explain]) VALUES ('cp_hung_alias', '', N'挂起单别名')
GO
