/*
 * printusheet groups one master record with its ordered dish lines, its returned dish lines and a
 * class list. cybr_net_u_orderdish maps dbo.cybr_net_u_orderdish and adds unmapped properties that
 * work out line amounts, price differences and discounts from the quantity, price and discount
 * columns. The computed getters cast nullable columns to decimal, so a null in any of the columns
 * they read throws InvalidOperationException. Clone makes a shallow copy, so the copy and the
 * original share their lists.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PrinterMOD
{
    /// <summary>
    /// 沽清联单
    /// </summary>
    public class printusheet
    {
        public cybr_net_u_master u_master { get; set; }
        /// <summary>
        /// The ordered lines and the returned lines use the same entity type, and neither list is
        /// created here, so both are null until code assigns them.
        /// </summary>
        public List<cybr_net_u_orderdish> u_details { get; set; }
        public List<cybr_net_u_orderdish> u_detailbacks { get; set; }
        public List<cybr_net_u_class> classlist { get; set; }
    }
    [Table(Name = "dbo.cybr_net_u_orderdish")]
    public class cybr_net_u_orderdish : ICloneable
    {
        /// <summary>
        /// int_flowid is the primary key that the DataContext uses to track each dish line.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int int_flowid { get; set; }
        [Column]
        public int int_printid { get; set; }
        [Column]
        public int int_orderflowid { get; set; }
        [Column]
        public string ch_billno { get; set; }
        [Column]
        public string ch_tableno { get; set; }
        [Column]
        public int int_id { get; set; }
        [Column]
        public string ch_dishno { get; set; }
        [Column]
        public string ch_dishname { get; set; }
        [Column]
        public string vch_english { get; set; }
        [Column]
        public string ch_typeno { get; set; }
        [Column]
        public string ch_typename { get; set; }
        [Column]
        public string ch_seriesno { get; set; }
        [Column]
        public string ch_seriesname { get; set; }
        [Column]
        public string vch_spec { get; set; }
        [Column]
        public string ch_unitno { get; set; }
        [Column]
        public string vch_unitname { get; set; }
        [Column]
        public int? int_suititem { get; set; }
        /// <summary>
        /// Quantity, returned quantity and price columns are nullable, and the computed amounts
        /// below depend on them.
        /// </summary>
        [Column]
        public decimal? num_num { get; set; }
        [Column]
        public decimal? num_back { get; set; }
        [Column]
        public decimal? num_price { get; set; }
        [Column]
        public decimal? num_price_org { get; set; }
        [Column]
        public decimal? num_price_add { get; set; }
        [Column]
        public int? int_discount { get; set; }
        [Column]
        public char? ch_consult { get; set; }
        [Column]
        public char? ch_suitflag { get; set; }
        [Column]
        public string ch_suitno { get; set; }
        [Column]
        public string ch_suitname { get; set; }
        [Column]
        public char? ch_presentflag { get; set; }
        [Column]
        public char? ch_hungflag { get; set; }
        [Column]
        public string vch_operID { get; set; }
        [Column]
        public string vch_opername { get; set; }
        [Column]
        public DateTime? dt_operdate { get; set; }
        [Column]
        public string vch_computer { get; set; }
        [Column]
        public string ch_payno { get; set; }
        [Column]
        public string vch_waiterid { get; set; }
        [Column]
        public string vch_waitername { get; set; }
        [Column]
        public int? parent_flowid { get; set; }
        [Column]
        public string vch_out_operid { get; set; }
        [Column]
        public string vch_out_opername { get; set; }
        [Column]
        public DateTime? dt_out_operdate { get; set; }
        [Column]
        public char ch_orderstate { get; set; }

        [Column]
        public string ch_changedishno { get; set; }
        [Column]
        public string ch_changedishname { get; set; }
        [Column]
        public string vch_changeenglish { get; set; }


        [Column]
        public DateTime? dt_orderdate { get; set; }
        [Column]
        public char? ch_seat { get; set; }
        [Column]
        public string ch_seatdishno { get; set; }
        [Column]
        public string ch_seatdishname { get; set; }
        [Column]
        public string vch_seatenglish { get; set; }
        [Column]
        public decimal? num_price_add_tmp { get; set; }
        [Column]
        public string vch_reason { get; set; }//退菜理由

        /// <summary>
        /// Amount still charged after returns: (num_num - num_back) * num_price + num_price_add.
        /// For 3 ordered, 1 returned at 20 with 5 added, this is 2*20+5 = 45. A null num_back
        /// counts as 0; any other null among these columns throws on the casts.
        /// </summary>
        public decimal allmoneya { get { return ((decimal)this.num_num - (this.num_back ?? 0)) * (decimal)this.num_price + (decimal)this.num_price_add; } set { } }
        /// <summary>
        /// This is the full-quantity amount, ignoring returns: 3 ordered at 20 with 5 added gives
        /// 3*20+5 = 65.
        /// </summary>
        public decimal allmoney1 { get { return (decimal)this.num_num * (decimal)this.num_price + (decimal)this.num_price_add; } set { } }
        /// <summary>
        /// This is the value of the returned quantity: 1 returned at 20 gives 20. Unlike allmoneya,
        /// a null num_back throws here.
        /// </summary>
        public decimal allmoneyback { get { return (decimal)this.num_back * (decimal)this.num_price; } set { } }
        private decimal? x = 0;
        /// <summary>
        /// This and the settable properties below have no Column attribute, so they are never
        /// loaded or saved; org_price_money must be set by code before plus_pricea is read.
        /// </summary>
        public decimal? num_price_org_name { get; set; }
        public decimal allmoney { get; set; }
        public decimal? org_price_money { get; set; }
        public decimal? plus_price { get; set; }
        public decimal discount_price { get; set; }
        /// <summary>
        /// Nullable arithmetic makes this null when num_price_org or num_num is null, while a null
        /// num_price_add throws on the cast. Original price 25, 3 ordered and 5 added gives 80.
        /// </summary>
        public decimal? org_price_money1 { get { return this.num_price_org * this.num_num + (decimal)this.num_price_add; } set { } }
        /// <summary>
        /// This is the original-price amount after returns, with a null num_back counted as 0:
        /// 25*(3-1)+5 = 55.
        /// </summary>
        public decimal? org_price_moneya { get { return this.num_price_org * (this.num_num - (this.num_back ?? 0)) + (decimal)this.num_price_add; } set { } }
        public decimal? plus_price_name { get; set; }
        private decimal mplus_price = 0;
        /// <summary>
        /// Difference from the original price after returns, read from org_price_money, which must
        /// already be set or the cast throws. A non-present line with a discount also adds
        /// allmoneya*(100-int_discount)/100. For a present line ('Y') the whole org_price_money is
        /// returned instead. The setter only stores a field that the getter never reads.
        /// </summary>
        public decimal plus_pricea
        {
            get
            {
                decimal m = (decimal)org_price_money - allmoneya;
                // The discount term is added only when the flag is exactly 'N', so a null flag
                // skips it. With org_price_money 55, allmoneya 45 and discount 90, m = 10 +
                // 45*10*0.01 = 14.5.
                if (int_discount != null)
                    if (ch_presentflag == 'N')
                    {
                        m = m + allmoneya * (decimal)(100 - (decimal)int_discount) * ((decimal)0.01);

                    }
                // A present line replaces everything computed above with the whole
                // org_price_money.
                if (ch_presentflag == 'Y')
                {
                    m = (decimal)org_price_money;
                }
                return m;
            }
            set { mplus_price = value; }
        }
        private decimal mplus_price1 = 0;
        /// <summary>
        /// This is the full-quantity counterpart of plus_pricea, based on org_price_money1 and
        /// allmoney1; a null org_price_money1 throws on the cast.
        /// </summary>
        public decimal plus_price1
        {
            get
            {
                // With org_price_money1 80 and allmoney1 65, m is 15, and a discount of 90 adds
                // 65*10*0.01 = 6.5, giving 21.5.
                decimal m = (decimal)org_price_money1 - this.allmoney1;
                if (int_discount != null)
                    if (ch_presentflag == 'N')
                    {
                        m = m + allmoney1 * (decimal)(100 - (decimal)int_discount) * ((decimal)0.01);

                    }
                if (ch_presentflag == 'Y')
                {

                    // For a present line, this adds the after-returns amount allmoneya instead of
                    // replacing m as plus_pricea does.
                    m += (decimal)this.allmoneya;
                }
                return m;
            }
            set { mplus_price1 = value; }
        }


        /// <summary>
        /// This is the amount the discount takes off the full quantity, rounded to two places by
        /// formatting it with "0.00" and parsing it back: 65*(1-0.9) gives 6.50. It returns 0 when
        /// there is no discount.
        /// </summary>
        public decimal discount_price1
        {
            get
            {
                if (int_discount != null)
                {
                    // If num_num, num_price or num_price_add is null, the nullable product becomes
                    // null and the decimal cast throws.
                    return decimal.Parse((((decimal)(this.num_num * this.num_price + this.num_price_add)) * ((decimal)1 - (decimal)int_discount * (decimal)0.01)).ToString("0.00"));
                }
                else
                    return 0;

            }
            set { }
        }
        public decimal? allnum { get; set; }
        /// <summary>
        /// This is the discount taken off after returns: (3-1)*20+5 = 45 and 45*(1-0.9) = 4.50.
        /// Here a null num_back makes the expression null and the cast throws, unlike allmoneya.
        /// </summary>
        public decimal discount_pricea
        {
            get
            {
                if (int_discount != null)
                {
                    return decimal.Parse((((decimal)((num_num - num_back) * num_price + num_price_add)) * ((decimal)1 - (decimal)int_discount * (decimal)0.01)).ToString("0.00"));
                }
                else
                    return 0;
            }
            // The empty setter throws away any value assigned, so the property always reflects the
            // columns.
            set { }
        }
        public List<cybr_net_u_orderdish_memo> addmemos { get; set; }


        /// <summary>
        /// MemberwiseClone copies the fields and shares the references, so addmemos, memo and
        /// backmemo are the same list objects in the copy and in the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public List<printmemo> memo { get; set; }
        public List<printback> backmemo { get; set; }

    }
}
