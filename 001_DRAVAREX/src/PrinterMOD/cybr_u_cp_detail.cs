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

	/// <summary>
	/// The Name ties the class to dbo.cybr_u_cp_detail. int_flowID and int_id are both marked
	/// IsPrimaryKey, so together they form the row's key. One DataContext treats two objects with
	/// the same pair of values as the same row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_u_cp_detail")]
	public class cybr_u_cp_detail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Storage field for suit_unitname. Because it is named in the Storage setting, LINQ to SQL
		/// reads and writes it directly when loading rows, without running the setter or raising
		/// events.
		/// </summary>
		private string _suit_unitname;
		/// <summary>
		/// With _int_id, this holds half of the composite key. It stays 0 until set, because the
		/// constructor assigns nothing.
		/// </summary>
		private int _int_flowID;
		
		private int _int_id;
		
		/// <summary>
		/// Nullable fields like this one hold SQL NULL as null. The setters compare with !=, which
		/// treats null and null as equal and null and any number as different.
		/// </summary>
		private System.Nullable<int> _int_orderid;
		
		private string _ch_billno;
		
		private string _ch_tableno;
		
		private string _ch_dishno;
		
		private string _vch_dishname;
		
		private string _vch_english;
		
		private string _vch_spec;
		
		private string _vch_unit;
		
		/// <summary>
		/// Holds a Decimal(10,2) value, or null when the column is NULL.
		/// </summary>
		private System.Nullable<decimal> _num_num;
		
		private System.Nullable<decimal> _num_price;
		
		private System.Nullable<int> _int_barcode;
		
		private System.Nullable<decimal> _num_price_add;
		
		private System.Nullable<char> _ch_suitflag;
		
		private System.Nullable<char> _ch_presentflag;
		
		private string _cp_suit_name;
		
		private string _vch_serice;
		
		private string _vch_type;
		
		private string _vch_waitid;
		
		private string _vch_waiter;
		
		private System.Nullable<int> _int_flowid_master;
		
		private string _suitname;
		
		private string _vch_memo;
		
		private System.Nullable<decimal> _num_suitflag;
		
		private System.Nullable<decimal> _num_suitflag_price;
		
		private System.Nullable<decimal> _num_suitflag_amt;
		
		private string _vch_dinname;
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing notice. Listeners
		/// of PropertyChanging therefore cannot tell which property is about to change; only
		/// PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// VarChar(6), so SQL Server rejects a longer string when changes are submitted.
        /// UpdateCheck.Never keeps this column out of the concurrency check on update and delete.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suit_unitname", DbType="VarChar(6)", UpdateCheck=UpdateCheck.Never)]
        public string suit_unitname
        {
            get
            {
                return this._suit_unitname;
            }
            set
            {
                // String != compares text. Assigning an equal string from a different instance
                // raises no events and marks nothing as changed.
                if ((this._suit_unitname != value))
                {
                    // Raised before the field changes, so a tracking DataContext still sees the
                    // old value and can record the object as modified.
                    this.SendPropertyChanging();
                    // The write sits between the two notices. Placing it before
                    // SendPropertyChanging would give listeners of the changing event the new
                    // value instead of the old one.
                    this._suit_unitname = value;
                    // Raised after the write, so listeners read the new value.
                    this.SendPropertyChanged("suit_unitname");
                }
            }
        }

        /// <summary>
        /// This property and the others down to printAllNum have no Column attribute. LINQ to SQL
        /// therefore neither loads nor saves them, and setting them raises no events. On loaded
        /// rows they keep their defaults (null or 0) until code fills them.
        /// </summary>
        public string classname { get; set; }
        public int printorderid { get; set; }
        public string fixName { get; set; }//格式化名称
        /// <summary>
        /// Null on a new or loaded object; code must assign a list before adding items to it.
        /// </summary>
        public List<cybr_cp_orderdish_memo> addmemos { get; set; }
        public List<printmemo> memo { get; set; }
        public List<printmemo> cpmemo {get;set;}
        public List<printback> backmemo {get;set;}
        public string printNum { get; set; }
        public int level { get; set; }//层级
        public decimal printAllNum {get;set;}

        /// <summary>
        /// These columns are mapped without Storage or DbType, so the column name is the property
        /// name and the SQL type follows the CLR type. Their auto-property setters raise neither
        /// event, so a change to one of them alone is not announced to listeners.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public string cp_suit_name_english { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public string suitname_english { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public string vch_dinname_english { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public char? ch_faviurable { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public char? ch_specialflag { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public char? ch_consult { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public char? ch_allowanceflag { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never)]
        public char? ch_mcountflag { get; set; }
		/// <summary>
		/// Leaves every field at its default: both key parts 0, and strings, nullables and lists
		/// null.
		/// </summary>
		public cybr_u_cp_detail()
		{
		}
		
		/// <summary>
		/// First part of the composite key. As a key it always appears in the WHERE clause of
		/// updates and deletes, whatever the UpdateCheck setting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_flowID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// Second part of the composite key; rows are told apart by the pair. For example,
		/// int_flowID 12 with int_id 3 is a different row from int_flowID 12 with int_id 4.
		/// </summary>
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
        
        /// <summary>
        /// Nullable Int column. Setting null when the field already holds null raises nothing,
        /// while changing 5 to null raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_orderid", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> int_orderid
        {
            get
            {
                return this._int_orderid;
            }
            set
            {
                if ((this._int_orderid != value))
                {
                    this.SendPropertyChanging();
                    this._int_orderid = value;
                    this.SendPropertyChanged("int_orderid");
                }
            }
        }
        
        /// <summary>
        /// VarChar(15); a longer value fails when submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_billno", DbType="VarChar(15)", UpdateCheck=UpdateCheck.Never)]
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
        
        /// <summary>
        /// VarChar(10), the same length limit as vch_waitid.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_tableno", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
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
        
        /// <summary>
        /// Char(7) NOT NULL with CanBeNull=false, so the column accepts no NULL and a null here
        /// fails on submit. SQL Server pads shorter values with trailing spaces to seven
        /// characters. "A12" therefore reads back as "A12    ", and assigning "A12" again then
        /// counts as a change under !=.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_dishno", DbType="Char(7) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string ch_dishno
        {
            get
            {
                return this._ch_dishno;
            }
            set
            {
                if ((this._ch_dishno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_dishno = value;
                    this.SendPropertyChanged("ch_dishno");
                }
            }
        }
        
        /// <summary>
        /// VarChar(30), shared by several name columns below.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_dishname", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
        public string vch_dishname
        {
            get
            {
                return this._vch_dishname;
            }
            set
            {
                if ((this._vch_dishname != value))
                {
                    this.SendPropertyChanging();
                    this._vch_dishname = value;
                    this.SendPropertyChanged("vch_dishname");
                }
            }
        }
        
        /// <summary>
        /// VarChar(40), the one string column here sized at 40.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_english", DbType="VarChar(40)", UpdateCheck=UpdateCheck.Never)]
        public string vch_english
        {
            get
            {
                return this._vch_english;
            }
            set
            {
                if ((this._vch_english != value))
                {
                    this.SendPropertyChanging();
                    this._vch_english = value;
                    this.SendPropertyChanged("vch_english");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_spec", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string vch_spec
        {
            get
            {
                return this._vch_spec;
            }
            set
            {
                if ((this._vch_spec != value))
                {
                    this.SendPropertyChanging();
                    this._vch_spec = value;
                    this.SendPropertyChanged("vch_spec");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_unit", DbType="VarChar(6)", UpdateCheck=UpdateCheck.Never)]
        public string vch_unit
        {
            get
            {
                return this._vch_unit;
            }
            set
            {
                if ((this._vch_unit != value))
                {
                    this.SendPropertyChanging();
                    this._vch_unit = value;
                    this.SendPropertyChanged("vch_unit");
                }
            }
        }
        
        /// <summary>
        /// Decimal(10,2) allows eight digits before the point and two after, so the largest value
        /// is 99999999.99. A larger value fails at the database on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_num", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> num_num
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
        
        /// <summary>
        /// Same Decimal(10,2) range as num_num.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_price", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> num_price
        {
            get
            {
                return this._num_price;
            }
            set
            {
                if ((this._num_price != value))
                {
                    this.SendPropertyChanging();
                    this._num_price = value;
                    this.SendPropertyChanged("num_price");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_barcode", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> int_barcode
        {
            get
            {
                return this._int_barcode;
            }
            set
            {
                if ((this._int_barcode != value))
                {
                    this.SendPropertyChanging();
                    this._int_barcode = value;
                    this.SendPropertyChanged("int_barcode");
                }
            }
        }
        
        /// <summary>
        /// Same Decimal(10,2) range as num_num; null and 0 count as different values in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_price_add", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> num_price_add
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
        
        /// <summary>
        /// Char(1) matches char?, which holds one character or null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_suitflag", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<char> ch_suitflag
        {
            get
            {
                return this._ch_suitflag;
            }
            set
            {
                if ((this._ch_suitflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_suitflag = value;
                    this.SendPropertyChanged("ch_suitflag");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_presentflag", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<char> ch_presentflag
        {
            get
            {
                return this._ch_presentflag;
            }
            set
            {
                if ((this._ch_presentflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_presentflag = value;
                    this.SendPropertyChanged("ch_presentflag");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cp_suit_name", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
        public string cp_suit_name
        {
            get
            {
                return this._cp_suit_name;
            }
            set
            {
                if ((this._cp_suit_name != value))
                {
                    this.SendPropertyChanging();
                    this._cp_suit_name = value;
                    this.SendPropertyChanged("cp_suit_name");
                }
            }
        }
        
        /// <summary>
        /// VarChar(30), mapped under the property's own spelling as the storage field name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_serice", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
        public string vch_serice
        {
            get
            {
                return this._vch_serice;
            }
            set
            {
                if ((this._vch_serice != value))
                {
                    this.SendPropertyChanging();
                    this._vch_serice = value;
                    this.SendPropertyChanged("vch_serice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_type", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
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
        
        /// <summary>
        /// VarChar(10), the same limit as ch_tableno.
        /// </summary>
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
        
        /// <summary>
        /// Nullable Int. The setter treats null and 0 as different values, so changing null to 0
        /// raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_flowid_master", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> int_flowid_master
        {
            get
            {
                return this._int_flowid_master;
            }
            set
            {
                if ((this._int_flowid_master != value))
                {
                    this.SendPropertyChanging();
                    this._int_flowid_master = value;
                    this.SendPropertyChanged("int_flowid_master");
                }
            }
        }
        
        /// <summary>
        /// VarChar(30), kept apart from cp_suit_name as its own column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suitname", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
        public string suitname
        {
            get
            {
                return this._suitname;
            }
            set
            {
                if ((this._suitname != value))
                {
                    this.SendPropertyChanging();
                    this._suitname = value;
                    this.SendPropertyChanged("suitname");
                }
            }
        }
        
        /// <summary>
        /// VarChar(50), the widest string column mapped here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_memo", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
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
        
        /// <summary>
        /// An ordinary data column. The value set here is written on insert and update like the
        /// other mapped columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_suitflag", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> num_suitflag
        {
            get
            {
                return this._num_suitflag;
            }
            set
            {
                if ((this._num_suitflag != value))
                {
                    this.SendPropertyChanging();
                    this._num_suitflag = value;
                    this.SendPropertyChanged("num_suitflag");
                }
            }
        }
        
        /// <summary>
        /// No UpdateCheck is given here, so it defaults to Always, unlike the Never on most
        /// columns. Its original value is compared on update and delete.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_suitflag_price", DbType="Decimal(10,2)")]
        public System.Nullable<decimal> num_suitflag_price
        {
            get
            {
                return this._num_suitflag_price;
            }
            set
            {
                if ((this._num_suitflag_price != value))
                {
                    this.SendPropertyChanging();
                    this._num_suitflag_price = value;
                    this.SendPropertyChanged("num_suitflag_price");
                }
            }
        }
        
        /// <summary>
        /// Like num_suitflag_price, this has no UpdateCheck, so the value read is compared in the
        /// WHERE clause of updates and deletes. If another writer changed it in between, no row
        /// matches and submitting raises a ChangeConflictException.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_suitflag_amt", DbType="Decimal(10,2)")]
        public System.Nullable<decimal> num_suitflag_amt
        {
            get
            {
                return this._num_suitflag_amt;
            }
            set
            {
                if ((this._num_suitflag_amt != value))
                {
                    this.SendPropertyChanging();
                    this._num_suitflag_amt = value;
                    this.SendPropertyChanged("num_suitflag_amt");
                }
            }
        }
        
        /// <summary>
        /// VarChar(30). Its English counterpart, vch_dinname_english, is the auto-property that
        /// raises no events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_dinname", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
        public string vch_dinname
        {
            get
            {
                return this._vch_dinname;
            }
            set
            {
                if ((this._vch_dinname != value))
                {
                    this.SendPropertyChanging();
                    this._vch_dinname = value;
                    this.SendPropertyChanged("vch_dinname");
                }
            }
        }
        
        /// <summary>
        /// LINQ to SQL subscribes here to track changes. Every listener receives an empty
        /// PropertyName.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Receives the property name, for example "num_price" after num_price changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual, so a subclass can extend the notice. The null test makes it a no-op when
        /// nothing has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Creates new arguments on each call, unlike the shared changing arguments, because each
        /// call carries its own name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Passes this as the sender, so one handler can serve many rows.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
	}
}
#pragma warning restore 1591
