using System;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;

namespace PrinterMOD
{
    /// <summary>
    /// 备注表
    /// </summary>
    [Table(Name = "dbo.cybr_net_u_orderdish_memo")]
    public class cybr_net_u_orderdish_memo : ICloneable
    {
        /// <summary>
        /// perterm_printdetail表主键
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int int_flowid { get; set; }

        /// <summary>
        /// 打印的ID
        /// </summary>
        [Column]
        public int int_printid { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        [Column]
        public string ch_billno { get; set; }

        /// <summary>
        /// 桌号
        /// </summary>
        [Column]
        public string ch_tableno { get; set; }

        /// <summary>
        /// 菜品内码
        /// </summary>
        [Column]
        public int int_id { get; set; }

        /// <summary>
        /// 账单内码
        /// </summary>
        [Column]
        public int int_pm_id { get; set; }

        /// <summary>
        /// 类别 1单位 2合并  空单品
        /// </summary>
        [Column]
        public char? ch_type { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        [Column]
        public string ch_no { get; set; }

        /// <summary>
        /// 打印时的备注
        /// </summary>
        [Column]
        public string vch_print_memo { get; set; }

        /// <summary>
        /// 材料单位编码
        /// </summary>
        [Column]
        public string ch_material_unitno { get; set; }

        /// <summary>
        /// 材料单位
        /// </summary>
        [Column]
        public string vch_material_unitname { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        [Column]
        public decimal num_num { get; set; }

        /// <summary>
        /// 退菜数量
        /// </summary>
        [Column]
        public decimal? num_back { get; set; }

        /// <summary>
        /// 菜品单价
        /// </summary>
        [Column]
        public decimal num_price_add { get; set; }

        /// <summary>
        /// 是否转单状态 true参与转单
        /// </summary>
        [Column]
        public char ch_hand { get; set; }

        /// <summary>
        /// 半称菜记录 :重量，金额
        /// </summary>
        [Column]
        public char? ch_weight { get; set; }


        /// <summary>
        /// These fields have no [Column], so LINQ to SQL never reads or writes them.
        /// </summary>
        public string fixName { get; set; }//加工属性文本
        public string printNum { get; set; }//打印时的份数
        //数量单位
        public string vch_unitname
        {
            // This is an alias of vch_material_unitname, so writes land in the mapped column.
            get { return vch_material_unitname; }
            set { vch_material_unitname = value; }
        }
        public decimal allmoneny { get; set; }

        //总金额//数量默认
        public decimal moneny
        {
            // Returns are not subtracted here: 3 ordered at 12.5 gives 37.5. The empty setter
            // drops assigned values, so this always follows num_num and num_price_add.
            get { return num_num * num_price_add; }
            set { }
        }

        //减退菜数量
        public decimal money1
        {
            // A null num_back counts as zero: 3 ordered and 1 returned at 12.5 gives 25.
            get { return (num_num - (num_back.HasValue ? num_back.Value : 0)) * num_price_add; }
            set { }
        }
        public decimal allnum { get; set; }//总数量

        //克隆
        public object Clone()
        {
            // This is a shallow copy, but every field is a value type or an immutable string, so
            // changing the copy leaves the original as it was.
            return this.MemberwiseClone();
        }

    }
}
