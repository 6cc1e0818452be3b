#pragma warning disable 1591

namespace PrinterMOD
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public partial class cybr_cp_orderdish_memo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _int_flowid;
		
		private int _int_id;
		
		private short _int_pm_id;
		
		private System.Nullable<char> _ch_type;
		
		private string _ch_no;
		
		private string _vch_print_memo;
		
		private decimal _num_num;
		
		private System.Nullable<decimal> _num_back;
		
		private decimal _num_price_add;
		
		private char _ch_hand;
		
		private System.Nullable<char> _ch_weight;
		
		private string _vch_unitname;

		public string fixName { get; set; }

		public string printNum { get; set; }

        public cybr_cp_orderdish_memo()
        {
        }


		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_flowid", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int int_flowid
		{
			get
			{
				return this._int_flowid;
			}
			set
			{
				if ((this._int_flowid != value))
				{
					this.SendPropertyChanging();
					this._int_flowid = value;
					this.SendPropertyChanged("int_flowid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int int_id
		{
			get
			{
				return this._int_id;
			}
			set
			{
				if ((this._int_id != value))
				{
					this.SendPropertyChanging();
					this._int_id = value;
					this.SendPropertyChanged("int_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_pm_id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short int_pm_id
		{
			get
			{
				return this._int_pm_id;
			}
			set
			{
				if ((this._int_pm_id != value))
				{
					this.SendPropertyChanging();
					this._int_pm_id = value;
					this.SendPropertyChanged("int_pm_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_type", DbType="Char(1)")]
		public System.Nullable<char> ch_type
		{
			get
			{
				return this._ch_type;
			}
			set
			{
				if ((this._ch_type != value))
				{
					this.SendPropertyChanging();
					this._ch_type = value;
					this.SendPropertyChanged("ch_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_no", DbType="VarChar(10)")]
		public string ch_no
		{
			get
			{
				return this._ch_no;
			}
			set
			{
				if ((this._ch_no != value))
				{
					this.SendPropertyChanging();
					this._ch_no = value;
					this.SendPropertyChanged("ch_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_print_memo", DbType="VarChar(50)")]
		public string vch_print_memo
		{
			get
			{
				return this._vch_print_memo;
			}
			set
			{
				if ((this._vch_print_memo != value))
				{
					this.SendPropertyChanging();
					this._vch_print_memo = value;
					this.SendPropertyChanged("vch_print_memo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_num", DbType="Decimal(10,2) NOT NULL")]
		public decimal num_num
		{
			get
			{
				return this._num_num;
			}
			set
			{
				if ((this._num_num != value))
				{
					this.SendPropertyChanging();
					this._num_num = value;
					this.SendPropertyChanged("num_num");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_back", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_back
		{
			get
			{
				return this._num_back;
			}
			set
			{
				if ((this._num_back != value))
				{
					this.SendPropertyChanging();
					this._num_back = value;
					this.SendPropertyChanged("num_back");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_price_add", DbType="Decimal(10,2) NOT NULL")]
		public decimal num_price_add
		{
			get
			{
				return this._num_price_add;
			}
			set
			{
				if ((this._num_price_add != value))
				{
					this.SendPropertyChanging();
					this._num_price_add = value;
					this.SendPropertyChanged("num_price_add");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_hand", DbType="Char(1) NOT NULL")]
		public char ch_hand
		{
			get
			{
				return this._ch_hand;
			}
			set
			{
				if ((this._ch_hand != value))
				{
					this.SendPropertyChanging();
					this._ch_hand = value;
					this.SendPropertyChanged("ch_hand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_weight", DbType="Char(1)")]
		public System.Nullable<char> ch_weight
		{
			get
			{
				return this._ch_weight;
			}
			set
			{
				if ((this._ch_weight != value))
				{
					this.SendPropertyChanging();
					this._ch_weight = value;
					this.SendPropertyChanged("ch_weight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_unitname", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string vch_unitname
		{
			get
			{
				return this._vch_unitname;
			}
			set
			{
				if ((this._vch_unitname != value))
				{
					this.SendPropertyChanging();
					this._vch_unitname = value;
					this.SendPropertyChanged("vch_unitname");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    #region printMemo类，备注打印所用的对象类
    public class printmemo
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set;
            get;
        }
        /// <summary>
        /// 备用
        /// </summary>
        public string other
        {
            set;
            get;
        }

        public printmemo()
        {

        }
    }
    #endregion

    #region printback类
    public class printback
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set;
            get;
        }
        /// <summary>
        /// 备用
        /// </summary>
        public string other
        {
            set;
            get;
        }

        public printback()
        {

        }
    }
    #endregion

    #region printsheet类，打印所用的对象类
    public class printsheet
    {
        
        public cybr_u_cp cpmaster
        {
            set;
            get;
        }

        public List<cybr_u_cp_detail> cpdetails
        {
            set;
            get;
        }
        public printsheet()
        {

        }


    }
    #endregion

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_u_cp")]
	public partial class cybr_u_cp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string mch_flowno;
		
		private int _int_flowID;
		
		private int _int_print_id;
		
		private string _vch_name;
		
		private string _vch_type;
		
		private string _ch_billno;
		
		private string _ch_tableno;
		
		private string _vch_tablename;
		
		private string _vch_tablename_master;
		
		private System.Nullable<int> _int_table;
		
		private string _vch_waitid;
		
		private string _vch_waiter;
		
		private string _vch_operID;
		
		private string _vch_opername;
		
		private System.Nullable<int> _int_person;
		
		private System.Nullable<decimal> _num_amount;
		
		private string _ch_tablename_out;
		
		private System.Nullable<int> _int_space;
		
		private System.Nullable<System.DateTime> _dt_operdate;
		
		private System.Nullable<char> _ch_flag;
		
		private System.Nullable<System.DateTime> _dt_printdate;
		
		private System.Nullable<char> _ch_nocomplete;
		
		private System.Nullable<System.DateTime> _dt_orderdate;
		
		private System.Nullable<int> _int_count;
		
		private System.Nullable<int> _int_print_id_bak;
		
		private string _vch_sheetmemo;
		
		private string _vch_memo;
		
		private System.Nullable<int> _num_dinner;
		
		private string _ch_workno;
		
		private System.Nullable<int> _int_voucherno;
		
		private string _ch_getfoodno;
		
		private System.Nullable<System.DateTime> _dt_deliver;

		/// <summary>
		/// 菜单流水号
		/// </summary>
		public string ch_flowno
		{
			get
			{
                if ((mch_flowno == null ? "" : mch_flowno.Trim())=="")
                {
                    string billno = ch_billno == null ? "" : ch_billno.Trim();
                    mch_flowno = billno.Length >= 5 ? billno.Substring(billno.Length - 5) : billno;
                }
                return mch_flowno;
			}
			set
			{
				mch_flowno = value;
			}
		}

        public string sheetename
        {
            get;
            set;
        }
        /// <summary>
        /// 餐桌台号
        /// </summary>
        public string tablename
        {
            get;
            set;
        }
        /// <summary>
        /// 造了多少量
        /// </summary>
        public decimal? 数量
        {
            get;
            set;

        }

        /// <summary>
        ///单品产生的金额
        /// </summary>
        public decimal? 金额
        {
            get;
            set;
        }


        public DateTime 时间
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
                
            }
        }


       /// <summary>
       /// 是否进行制单类型包括MEMO,BACK,cp级别
       /// </summary>
        public string fix_vch_type
        {
            get;
            set;
        }

        public string vch_type_show
        {
            get
            {
                if (vch_type == null)
                {
                    return "";
                }
                else
                {
                    return vch_type.Trim();
                }
            }
            set
            {

            }
        }

        /// <summary>
        /// 点单人
        /// </summary>
        public string ordermanname
        {
            set;
            get;
        }

        public string ordertimename
        {
            set;
            get;
        }

        /// <summary>
        /// 取currsheet值后一张菜单号
        /// </summary>
        public string ch_ForeFlowNo
        {
            get;
            set;
        }

		public cybr_u_cp()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_flowID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int int_flowID
		{
			get
			{
				return this._int_flowID;
			}
			set
			{
				if ((this._int_flowID != value))
				{
					this.SendPropertyChanging();
					this._int_flowID = value;
					this.SendPropertyChanged("int_flowID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_print_id", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int int_print_id
		{
			get
			{
				return this._int_print_id;
			}
			set
			{
				if ((this._int_print_id != value))
				{
					this.SendPropertyChanging();
					this._int_print_id = value;
					this.SendPropertyChanged("int_print_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_name", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string vch_name
		{
			get
			{
				return this._vch_name;
			}
			set
			{
				if ((this._vch_name != value))
				{
					this.SendPropertyChanging();
					this._vch_name = value;
					this.SendPropertyChanged("vch_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_type", DbType="VarChar(16)", UpdateCheck=UpdateCheck.Never)]
		public string vch_type
		{
			get
			{
				return this._vch_type;
			}
			set
			{
				if ((this._vch_type != value))
				{
					this.SendPropertyChanging();
					this._vch_type = value;
					this.SendPropertyChanged("vch_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_billno", DbType="Char(15)", UpdateCheck=UpdateCheck.Never)]
		public string ch_billno
		{
			get
			{
				return this._ch_billno;
			}
			set
			{
				if ((this._ch_billno != value))
				{
					this.SendPropertyChanging();
					this._ch_billno = value;
					this.SendPropertyChanged("ch_billno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_tableno", DbType="Char(4)", UpdateCheck=UpdateCheck.Never)]
		public string ch_tableno
		{
			get
			{
				return this._ch_tableno;
			}
			set
			{
				if ((this._ch_tableno != value))
				{
					this.SendPropertyChanging();
					this._ch_tableno = value;
					this.SendPropertyChanged("ch_tableno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_tablename", DbType="VarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string vch_tablename
		{
			get
			{
				return this._vch_tablename;
			}
			set
			{
				if ((this._vch_tablename != value))
				{
					this.SendPropertyChanging();
					this._vch_tablename = value;
					this.SendPropertyChanged("vch_tablename");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_tablename_master", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string vch_tablename_master
		{
			get
			{
				return this._vch_tablename_master;
			}
			set
			{
				if ((this._vch_tablename_master != value))
				{
					this.SendPropertyChanging();
					this._vch_tablename_master = value;
					this.SendPropertyChanged("vch_tablename_master");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_table", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> int_table
		{
			get
			{
				return this._int_table;
			}
			set
			{
				if ((this._int_table != value))
				{
					this.SendPropertyChanging();
					this._int_table = value;
					this.SendPropertyChanged("int_table");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_waitid", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_waitid
		{
			get
			{
				return this._vch_waitid;
			}
			set
			{
				if ((this._vch_waitid != value))
				{
					this.SendPropertyChanging();
					this._vch_waitid = value;
					this.SendPropertyChanged("vch_waitid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_waiter", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string vch_waiter
		{
			get
			{
				return this._vch_waiter;
			}
			set
			{
				if ((this._vch_waiter != value))
				{
					this.SendPropertyChanging();
					this._vch_waiter = value;
					this.SendPropertyChanged("vch_waiter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_operID", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_operID
		{
			get
			{
				return this._vch_operID;
			}
			set
			{
				if ((this._vch_operID != value))
				{
					this.SendPropertyChanging();
					this._vch_operID = value;
					this.SendPropertyChanged("vch_operID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_opername", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string vch_opername
		{
			get
			{
				return this._vch_opername;
			}
			set
			{
				if ((this._vch_opername != value))
				{
					this.SendPropertyChanging();
					this._vch_opername = value;
					this.SendPropertyChanged("vch_opername");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_person", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> int_person
		{
			get
			{
				return this._int_person;
			}
			set
			{
				if ((this._int_person != value))
				{
					this.SendPropertyChanging();
					this._int_person = value;
					this.SendPropertyChanged("int_person");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_amount", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> num_amount
		{
			get
			{
				return this._num_amount;
			}
			set
			{
				if ((this._num_amount != value))
				{
					this.SendPropertyChanging();
					this._num_amount = value;
					this.SendPropertyChanged("num_amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_tablename_out", DbType="VarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string ch_tablename_out
		{
			get
			{
				return this._ch_tablename_out;
			}
			set
			{
				if ((this._ch_tablename_out != value))
				{
					this.SendPropertyChanging();
					this._ch_tablename_out = value;
					this.SendPropertyChanged("ch_tablename_out");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_space", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> int_space
		{
			get
			{
				return this._int_space;
			}
			set
			{
				if ((this._int_space != value))
				{
					this.SendPropertyChanging();
					this._int_space = value;
					this.SendPropertyChanged("int_space");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_operdate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> dt_operdate
		{
			get
			{
				return this._dt_operdate;
			}
			set
			{
				if ((this._dt_operdate != value))
				{
					this.SendPropertyChanging();
					this._dt_operdate = value;
					this.SendPropertyChanged("dt_operdate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_flag", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<char> ch_flag
		{
			get
			{
				return this._ch_flag;
			}
			set
			{
				if ((this._ch_flag != value))
				{
					this.SendPropertyChanging();
					this._ch_flag = value;
					this.SendPropertyChanged("ch_flag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_printdate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> dt_printdate
		{
			get
			{
				return this._dt_printdate;
			}
			set
			{
				if ((this._dt_printdate != value))
				{
					this.SendPropertyChanging();
					this._dt_printdate = value;
					this.SendPropertyChanged("dt_printdate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_nocomplete", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<char> ch_nocomplete
		{
			get
			{
				return this._ch_nocomplete;
			}
			set
			{
				if ((this._ch_nocomplete != value))
				{
					this.SendPropertyChanging();
					this._ch_nocomplete = value;
					this.SendPropertyChanged("ch_nocomplete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_orderdate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> dt_orderdate
		{
			get
			{
				return this._dt_orderdate;
			}
			set
			{
				if ((this._dt_orderdate != value))
				{
					this.SendPropertyChanging();
					this._dt_orderdate = value;
					this.SendPropertyChanged("dt_orderdate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_count", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> int_count
		{
			get
			{
				return this._int_count;
			}
			set
			{
				if ((this._int_count != value))
				{
					this.SendPropertyChanging();
					this._int_count = value;
					this.SendPropertyChanged("int_count");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_print_id_bak", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> int_print_id_bak
		{
			get
			{
				return this._int_print_id_bak;
			}
			set
			{
				if ((this._int_print_id_bak != value))
				{
					this.SendPropertyChanging();
					this._int_print_id_bak = value;
					this.SendPropertyChanged("int_print_id_bak");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_sheetmemo", DbType="VarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string vch_sheetmemo
		{
			get
			{
				return this._vch_sheetmemo;
			}
			set
			{
				if ((this._vch_sheetmemo != value))
				{
					this.SendPropertyChanging();
					this._vch_sheetmemo = value;
					this.SendPropertyChanged("vch_sheetmemo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_memo", DbType="VarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string vch_memo
		{
			get
			{
				return this._vch_memo;
			}
			set
			{
				if ((this._vch_memo != value))
				{
					this.SendPropertyChanging();
					this._vch_memo = value;
					this.SendPropertyChanged("vch_memo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_dinner", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> num_dinner
		{
			get
			{
				return this._num_dinner;
			}
			set
			{
				if ((this._num_dinner != value))
				{
					this.SendPropertyChanging();
					this._num_dinner = value;
					this.SendPropertyChanged("num_dinner");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_workno", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ch_workno
		{
			get
			{
				return this._ch_workno;
			}
			set
			{
				if ((this._ch_workno != value))
				{
					this.SendPropertyChanging();
					this._ch_workno = value;
					this.SendPropertyChanged("ch_workno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_voucherno", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> int_voucherno
		{
			get
			{
				return this._int_voucherno;
			}
			set
			{
				if ((this._int_voucherno != value))
				{
					this.SendPropertyChanging();
					this._int_voucherno = value;
					this.SendPropertyChanged("int_voucherno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_getfoodno", DbType="VarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string ch_getfoodno
		{
			get
			{
				return this._ch_getfoodno;
			}
			set
			{
				if ((this._ch_getfoodno != value))
				{
					this.SendPropertyChanging();
					this._ch_getfoodno = value;
					this.SendPropertyChanged("_ch_getfoodno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_deliver", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> dt_deliver
		{
			get
			{
				return this._dt_deliver;
			}
			set
			{
				if ((this._dt_deliver != value))
				{
					this.SendPropertyChanging();
					this._dt_deliver = value;
					this.SendPropertyChanged("_dt_deliver");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
