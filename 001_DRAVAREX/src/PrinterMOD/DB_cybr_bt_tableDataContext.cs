/*
 * Maps three database objects to C# classes for LINQ to SQL: a parameter table, the
 * dbo.cybr_bt_table table and dbo.v_u_togo. A DataContext fills an object from a row by writing
 * straight into the private field named in each Storage setting, so loading a row raises no
 * events. In the first two classes, a setter that gets a different value raises PropertyChanging
 * before the assignment and PropertyChanged after it. The DataContext uses these to keep the
 * original state and to mark the object as changed for SubmitChanges. v_u_togo has no primary key
 * and no notifications, so LINQ to SQL treats it as read-only.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace PrinterMOD
{
	/// <summary>
	/// The TableAttribute has no Name, so LINQ to SQL uses the class name, cybr_sys_parameter, as
	/// the table name.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class cybr_sys_parameter : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name serves every instance and every
		/// setter. The change tracker only needs to know that some property is about to change, not
		/// which one, so there is no need to allocate new args on each call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _vch_parameter;
		
		private string _vch_value;
		
		private string _vch_explain;
		
		private string _vch_x;
		
		private string _vch_y;
		
		private string _vch_width;
		
		private string _vch_height;
		
		private string _vch_fontsize;
		
		private string _vch_fontweight;
		
		private string _vch_alignment;
		
		private string _vch_type;
		
		private string _vch_group;
		
		public cybr_sys_parameter()
		{
		}
		
		/// <summary>
		/// vch_parameter is the only primary key of this class, so the DataContext identifies and
		/// caches objects by it. It is declared NOT NULL with CanBeNull=false, so a null value is
		/// not valid for a row that is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_parameter", DbType="VarChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string vch_parameter
		{
			get
			{
				return this._vch_parameter;
			}
			set
			{
				// The string != operator compares values, not references. Assigning an equal
				// string therefore raises no events and does not mark the object as changed.
				if ((this._vch_parameter != value))
				{
					// Order matters here: the changing event must fire while the field still holds
					// the old value, so the tracker can record the state from before the edit.
					this.SendPropertyChanging();
					this._vch_parameter = value;
					this.SendPropertyChanged("vch_parameter");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the WHERE clause that SubmitChanges builds
		/// for UPDATE and DELETE. A change another writer made to this column since the row was
		/// loaded is then not detected, and the row is matched by its key alone. Every other
		/// non-key column of this class uses the same setting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_value", DbType="VarChar(60)", UpdateCheck=UpdateCheck.Never)]
		public string vch_value
		{
			get
			{
				return this._vch_value;
			}
			set
			{
				if ((this._vch_value != value))
				{
					this.SendPropertyChanging();
					this._vch_value = value;
					this.SendPropertyChanged("vch_value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_explain", DbType="VarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string vch_explain
		{
			get
			{
				return this._vch_explain;
			}
			set
			{
				if ((this._vch_explain != value))
				{
					this.SendPropertyChanging();
					this._vch_explain = value;
					this.SendPropertyChanged("vch_explain");
				}
			}
		}
		
		/// <summary>
		/// Position and size values are stored as VarChar(10) text, not numbers. Code that needs
		/// numbers must parse them, and each value can hold at most 10 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_x", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_x
		{
			get
			{
				return this._vch_x;
			}
			set
			{
				if ((this._vch_x != value))
				{
					this.SendPropertyChanging();
					this._vch_x = value;
					this.SendPropertyChanged("vch_x");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_y", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_y
		{
			get
			{
				return this._vch_y;
			}
			set
			{
				if ((this._vch_y != value))
				{
					this.SendPropertyChanging();
					this._vch_y = value;
					this.SendPropertyChanged("vch_y");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_width", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_width
		{
			get
			{
				return this._vch_width;
			}
			set
			{
				if ((this._vch_width != value))
				{
					this.SendPropertyChanging();
					this._vch_width = value;
					this.SendPropertyChanged("vch_width");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_height", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_height
		{
			get
			{
				return this._vch_height;
			}
			set
			{
				if ((this._vch_height != value))
				{
					this.SendPropertyChanging();
					this._vch_height = value;
					this.SendPropertyChanged("vch_height");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_fontsize", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_fontsize
		{
			get
			{
				return this._vch_fontsize;
			}
			set
			{
				if ((this._vch_fontsize != value))
				{
					this.SendPropertyChanging();
					this._vch_fontsize = value;
					this.SendPropertyChanged("vch_fontsize");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_fontweight", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_fontweight
		{
			get
			{
				return this._vch_fontweight;
			}
			set
			{
				if ((this._vch_fontweight != value))
				{
					this.SendPropertyChanging();
					this._vch_fontweight = value;
					this.SendPropertyChanged("vch_fontweight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_alignment", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_alignment
		{
			get
			{
				return this._vch_alignment;
			}
			set
			{
				if ((this._vch_alignment != value))
				{
					this.SendPropertyChanging();
					this._vch_alignment = value;
					this.SendPropertyChanged("vch_alignment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_type", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_group", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string vch_group
		{
			get
			{
				return this._vch_group;
			}
			set
			{
				if ((this._vch_group != value))
				{
					this.SendPropertyChanging();
					this._vch_group = value;
					this.SendPropertyChanged("vch_group");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// PropertyChanging is null when nobody has subscribed, so without the check, raising the
		/// event would throw NullReferenceException. The method is protected virtual, so a derived
		/// class can change how the event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one needs the property name, so each call builds new
		/// args with the name the setter passes in.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Mapped to dbo.cybr_bt_table. Its notification pattern is the same as in cybr_sys_parameter.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_bt_table")]
	public class cybr_bt_table : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ch_tableno;
		
		private string _vch_tablename;

        private string _ch_typeno;

        private System.Nullable<int> _int_person;

        private string _ch_areano;

		public cybr_bt_table()
		{
		}
		
		/// <summary>
		/// ch_tableno is the primary key and a fixed Char(4) column. SQL Server pads shorter values
		/// with trailing spaces, so "12" is read back as "12  ", and comparisons in code must take
		/// this into account.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_tableno", DbType="Char(4) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		/// No UpdateCheck is set on this column or the other non-key columns, so the default
		/// applies and each of them takes part in the optimistic concurrency check. If another
		/// writer changed any of them after the row was loaded, SubmitChanges raises a
		/// ChangeConflictException and does not overwrite the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_tablename", DbType="VarChar(12) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_typeno", DbType="Char(2)")]
		public string ch_typeno
		{
			get
			{
				return this._ch_typeno;
			}
			set
			{
				if ((this._ch_typeno != value))
				{
					this.SendPropertyChanging();
					this._ch_typeno = value;
					this.SendPropertyChanged("ch_typeno");
				}
			}
		}
		
		/// <summary>
		/// The != comparison on Nullable&lt;int&gt; is lifted. null against 4 counts as different,
		/// and null against null counts as equal, so setting null twice raises the events only
		/// once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_person", DbType="Int")]
		public System.Nullable<int> int_person
		{
			get
			{
				return this._int_person;
			}
			set
			{
				// An unchanged count raises no notifications, so it does not make SubmitChanges
				// write the row.
				if ((this._int_person != value))
				{
					this.SendPropertyChanging();
					this._int_person = value;
					this.SendPropertyChanged("int_person");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_areano", DbType="Char(2)")]
		public string ch_areano
		{
			get
			{
				return this._ch_areano;
			}
			set
			{
				if ((this._ch_areano != value))
				{
					this.SendPropertyChanging();
					this._ch_areano = value;
					this.SendPropertyChanged("ch_areano");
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
	
	/// <summary>
	/// No member is marked IsPrimaryKey, so LINQ to SQL refuses inserts, updates and deletes for
	/// this type and only reads it. Its setters therefore only assign the field and raise no
	/// events.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.v_u_togo")]
	public class v_u_togo
	{
		
		private string _ch_billno;
		
		private System.Nullable<decimal> _num_cost;
		
		private System.Nullable<decimal> _num_discount;
		
		private System.Nullable<decimal> _num_present;
		
		private System.Nullable<decimal> _num_blotout;
		
		private System.Nullable<decimal> _num_intend;
		
		private string _vch_togo_operID;
		
		private string _vch_address;
		
		private string _vch_person;
		
		private string _vch_tel;
		
		private string _vch_operID;
		
		private System.Nullable<System.DateTime> _dt_operdate;
		
		private System.Nullable<System.DateTime> _dt_deliver;
		
		private System.Nullable<char> _ch_payflag;
		
		private string _ch_payno;
		
		private System.Nullable<char> _ch_upflag;
		
		private string _vch_memo;
		
		private string _ch_wxpayno;
		
		private System.Nullable<char> _ch_state;
		
		public v_u_togo()
		{
		}
		
		/// <summary>
		/// CanBeNull=false marks ch_billno as a required value. It has a fixed length of 15, so
		/// shorter values come back padded with spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_billno", DbType="Char(15) NOT NULL", CanBeNull=false)]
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
					this._ch_billno = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,2) keeps two digits after the point and at most eight before it, so the
		/// largest value is 99999999.99. A NULL in the database is read as a null decimal?, not as
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_cost", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_cost
		{
			get
			{
				return this._num_cost;
			}
			set
			{
				if ((this._num_cost != value))
				{
					this._num_cost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_discount", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_discount
		{
			get
			{
				return this._num_discount;
			}
			set
			{
				if ((this._num_discount != value))
				{
					this._num_discount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_present", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_present
		{
			get
			{
				return this._num_present;
			}
			set
			{
				if ((this._num_present != value))
				{
					this._num_present = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_blotout", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_blotout
		{
			get
			{
				return this._num_blotout;
			}
			set
			{
				if ((this._num_blotout != value))
				{
					this._num_blotout = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_intend", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_intend
		{
			get
			{
				return this._num_intend;
			}
			set
			{
				if ((this._num_intend != value))
				{
					this._num_intend = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_togo_operID", DbType="VarChar(6)")]
		public string vch_togo_operID
		{
			get
			{
				return this._vch_togo_operID;
			}
			set
			{
				if ((this._vch_togo_operID != value))
				{
					this._vch_togo_operID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_address", DbType="VarChar(60)")]
		public string vch_address
		{
			get
			{
				return this._vch_address;
			}
			set
			{
				if ((this._vch_address != value))
				{
					this._vch_address = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_person", DbType="VarChar(16)")]
		public string vch_person
		{
			get
			{
				return this._vch_person;
			}
			set
			{
				if ((this._vch_person != value))
				{
					this._vch_person = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_tel", DbType="VarChar(20)")]
		public string vch_tel
		{
			get
			{
				return this._vch_tel;
			}
			set
			{
				if ((this._vch_tel != value))
				{
					this._vch_tel = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_operID", DbType="VarChar(6)")]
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
					this._vch_operID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_operdate", DbType="DateTime")]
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
					this._dt_operdate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_deliver", DbType="DateTime")]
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
					this._dt_deliver = value;
				}
			}
		}
		
		/// <summary>
		/// A Char(1) column maps to char?, so a flag holds a single character, or null when the
		/// column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_payflag", DbType="Char(1)")]
		public System.Nullable<char> ch_payflag
		{
			get
			{
				return this._ch_payflag;
			}
			set
			{
				if ((this._ch_payflag != value))
				{
					this._ch_payflag = value;
				}
			}
		}
		
		/// <summary>
		/// ch_payno is a fixed Char(15) like ch_billno, so shorter values are also returned
		/// space-padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_payno", DbType="Char(15)")]
		public string ch_payno
		{
			get
			{
				return this._ch_payno;
			}
			set
			{
				if ((this._ch_payno != value))
				{
					this._ch_payno = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_upflag", DbType="Char(1)")]
		public System.Nullable<char> ch_upflag
		{
			get
			{
				return this._ch_upflag;
			}
			set
			{
				if ((this._ch_upflag != value))
				{
					this._ch_upflag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_memo", DbType="VarChar(200)")]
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
					this._vch_memo = value;
				}
			}
		}
		
		/// <summary>
		/// Despite its ch_ prefix, ch_wxpayno is a VarChar(100) column. It is not padded and holds
		/// up to 100 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_wxpayno", DbType="VarChar(100)")]
		public string ch_wxpayno
		{
			get
			{
				return this._ch_wxpayno;
			}
			set
			{
				if ((this._ch_wxpayno != value))
				{
					this._ch_wxpayno = value;
				}
			}
		}
		
		/// <summary>
		/// ch_state is another single-character Char(1) flag, read as null when the database value
		/// is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_state", DbType="Char(1)")]
		public System.Nullable<char> ch_state
		{
			get
			{
				return this._ch_state;
			}
			set
			{
				if ((this._ch_state != value))
				{
					this._ch_state = value;
				}
			}
		}
	}
}
