/*
 * Defines a LINQ to SQL row type for the bill master table and a small name/amount pair. The
 * Column-tagged properties are loaded from and saved to that table, with int_flowid as the key.
 * The other properties either hold values the caller sets before printing or are worked out on
 * each read from the mapped fields. Many computed properties have setters that discard the value,
 * so assigning to them has no effect.
 */
namespace PrinterMOD
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Only properties tagged Column map to dbo.cybr_net_u_master. Untagged ones like backdishname,
    /// zMoney and the title fields are never read from or written to the table.
    /// </summary>
    [Table(Name="dbo.cybr_net_u_master")]
    public class cybr_net_u_master
    {
        [Column]
        public decimal? favor_total { get; set; }

        /// <summary>
        /// Always reads as an empty string, and anything assigned is dropped.
        /// </summary>
        public string num_zero
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        [Column]
        public decimal? num_cost_org { get; set; }

        [Column]
        public string togo_linkman { get; set; }

        [Column]
        public string togo_tel { get; set; }

        [Column]
        public string togo_address { get; set; }

        /// <summary>
        /// Works out cost minus discount minus present plus service plus low, with a null field
        /// counting as zero. For example, cost 100, discount 10, present 5, service 8 and low null
        /// give 93. The setter drops the value, so this can't be overridden.
        /// </summary>
        public decimal paymoney
        {
            get
            {
                return (((((this.num_cost.GetValueOrDefault()) - (this.num_discount.GetValueOrDefault())) - (this.num_present.GetValueOrDefault())) + (this.num_service.GetValueOrDefault())) + (this.num_low.GetValueOrDefault()));
            }
            set
            {
            }
        }

        /// <summary>
        /// Same formula as paymoney, but read-only.
        /// </summary>
        public decimal realPay
        {
            get
            {
                return (((((this.num_cost.GetValueOrDefault()) - (this.num_discount.GetValueOrDefault())) - (this.num_present.GetValueOrDefault())) + (this.num_service.GetValueOrDefault())) + (this.num_low.GetValueOrDefault()));
            }
        }

        public string backdishname { get; set; }

        public decimal zMoney { get; set; }

        /// <summary>
        /// Gives the marker "visable" only when favor_total is above zero, so a null or negative
        /// total gives an empty string.
        /// </summary>
        public string favorname
        {
            get
            {
                return ((this.favor_total.GetValueOrDefault()) > 0M ? "visable" : "");
            }
            set
            {
            }
        }

        /// <summary>
        /// Unlike favorname, this tests for non-zero, so a negative discount also gives "visable".
        /// </summary>
        public string discountname
        {
            get
            {
                return ((this.num_discount.GetValueOrDefault()) != 0M ? "visable" : "");
            }
            set
            {
            }
        }

        /// <summary>
        /// Gives "visable" for any non-zero num_present, negative values included, and an empty
        /// string when it is null or zero.
        /// </summary>
        public string prsentname
        {
            get
            {
                return ((this.num_present.GetValueOrDefault()) != 0M ? "visable" : "");
            }
            set
            {
            }
        }

        /// <summary>
        /// Gives the fixed token "[span]" whatever is assigned.
        /// </summary>
        public string span
        {
            get
            {
                return "[span]";
            }
            set
            {
            }
        }

        /// <summary>
        /// Gives the current clock time on every read rather than a stored value, so two reads can
        /// differ.
        /// </summary>
        public DateTime PrintDate
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public string ch_flowNo { get; set; }

        /// <summary>
        /// Primary key of the mapped table.
        /// </summary>
        [Column(IsPrimaryKey=true)]
        public int int_flowid { get; set; }

        [Column]
        public int int_printid { get; set; }

        [Column]
        public char ch_type { get; set; }

        [Column]
        public string ch_billno { get; set; }

        [Column]
        public string ch_tableno { get; set; }

        [Column]
        public string vch_tablename { get; set; }

        [Column]
        public string vch_tablename_other { get; set; }

        [Column]
        public int? int_person { get; set; }

        [Column]
        public string vch_memo { get; set; }

        [Column]
        public string vch_operID { get; set; }

        [Column]
        public string vch_opername { get; set; }

        [Column]
        public DateTime? dt_bill_operdate { get; set; }

        [Column]
        public int? int_print { get; set; }

        [Column]
        public decimal? num_deposit { get; set; }

        [Column]
        public string vch_waiterid { get; set; }

        [Column]
        public string vch_waitername { get; set; }

        [Column]
        public string vch_markid { get; set; }

        [Column]
        public string vch_markname { get; set; }

        [Column]
        public string vch_carid { get; set; }

        [Column]
        public string ch_payno { get; set; }

        [Column]
        public decimal? num_cost { get; set; }

        [Column]
        public decimal? num_discount { get; set; }

        [Column]
        public decimal? num_present { get; set; }

        [Column]
        public decimal? num_service { get; set; }

        [Column]
        public decimal? num_low { get; set; }

        [Column]
        public decimal? num_pay_discount { get; set; }

        [Column]
        public string vch_pay_operID { get; set; }

        [Column]
        public string vch_pay_opername { get; set; }

        [Column]
        public DateTime? dt_pay_operdate { get; set; }

        [Column]
        public decimal? num_gift { get; set; }

        [Column]
        public decimal? num_invoice { get; set; }

        [Column]
        public string vch_memberno { get; set; }

        [Column]
        public string vch_membername { get; set; }

        [Column]
        public string vch_memeberid { get; set; }

        [Column]
        public char? ch_hqflag { get; set; }

        [Column]
        public decimal? num_point { get; set; }

        [Column]
        public decimal? num_point_remain { get; set; }

        [Column]
        public char ch_printflag { get; set; }

        public string sheetTitle { get; set; }

        /// <summary>
        /// Picks the sheet label from ch_type, checking '3', '4', '6' and '1' in turn. Any other
        /// code, including a blank char, gets the final default label.
        /// </summary>
        public string sheetType
        {
            get
            {
                if (this.ch_type == '3')
                {
                    return "总单";
                }
                if (this.ch_type == '4')
                {
                    return "餐桌退菜单";
                }
                // In this branch, an empty togo_address or one holding the fixed pickup marker
                // wins first. After that, the vch_memobak text itself becomes the label only when
                // it contains '#' and one of three fixed names. Otherwise the delivery label is
                // used.
                if (this.ch_type == '6')
                {
                    var tog = this.togo_address;
                    if (string.IsNullOrEmpty(tog) || tog.Contains("到店自提"))
                    {
                        return "自取单";
                    }
                    else if (!string.IsNullOrEmpty(this.vch_memobak) && this.vch_memobak.Contains("#")
                        && (this.vch_memobak.Contains("美团") || this.vch_memobak.Contains("饿了么") || this.vch_memobak.Contains("百度")))
                    {
                        return this.vch_memobak;
                    }
                    else
                    {
                        return "外送单";
                    }
                }
                if (this.ch_type == '1')
                {
                    return "结账单";
                }
                return "预打账单";
            }
            set
            {
            }
        }

        /// <summary>
        /// Not mapped, and only read by sheetType when ch_type is '6'.
        /// </summary>
        public string vch_memobak { get; set; }

        public string endTitle1 { get; set; }

        public string endTitle2 { get; set; }

        public string endTitle3 { get; set; }

        public string endTitle4 { get; set; }

        public string softinfo1 { get; set; }

        public string softinfo2 { get; set; }

        public string softinfoAll { get; set; }

        public string printclos { get; set; }

        public string softerwarename { get; set; }

        /// <summary>
        /// Trims ch_payno, then gives its last five characters only when the trimmed length is more
        /// than five. For example, " 1234567 " gives "34567", while "12345" gives an empty string.
        /// </summary>
        public string ch_payno5
        {
            get
            {
                if (this.ch_payno.Trim().Length > 5)
                {
                    return this.ch_payno.Trim().Substring(this.ch_payno.Trim().Length - 5);
                }
                return "";
            }
            set
            {
            }
        }

        public string serverName { get; set; }

        /// <summary>
        /// Counts whole minutes, rounding up, from dt_bill_operdate to dt_pay_operdate, and adds a
        /// fixed suffix. A gap of 12.2 minutes gives 13. When either date is missing, it measures
        /// from the bill date to the current time instead.
        /// </summary>
        public string saletime
        {
            get
            {
                if (this.dt_pay_operdate.HasValue && this.dt_bill_operdate.HasValue)
                {
                    return Math.Ceiling((this.dt_pay_operdate.Value - this.dt_bill_operdate.Value).TotalMinutes) + "分";
                }
                return Math.Ceiling((DateTime.Now - this.dt_bill_operdate.Value).TotalMinutes) + "分";
            }
            set
            {
            }
        }

        public string singlename { get; set; }

        /// <summary>
        /// Mapped as a non-nullable int, unlike most numeric columns here.
        /// </summary>
        [Column]
        public int int_print_projectid { get; set; }

        [Column]
        public string ch_getfoodno { get; set; }

        [Column]
        public string vch_totalname { get; set; }

        [Column]
        public decimal? num_totalname { get; set; }

        [Column]
        public string togo_send_operid { get; set; }

        [Column]
        public string togo_send_opername { get; set; }

        [Column]
        public DateTime? dt_deliver { get; set; }
    }

    /// <summary>
    /// Plain holder pairing a name with an amount. It has no Table attribute, so it is not mapped
    /// to any table.
    /// </summary>
    public class cybr_net_u_class
    {
        public string classname { get; set; }

        public decimal classmoney { get; set; }

    }
}
