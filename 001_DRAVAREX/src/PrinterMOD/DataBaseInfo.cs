/*
 * Maps three database tables to entity classes for LINQ to SQL: an area table keyed by an integer
 * id, a dish-type table keyed by a four-character code, and a table-area table keyed by a
 * two-character code. Each class holds its column values in private fields that the mapping
 * attributes name as storage. Every setter raises PropertyChanging before it writes and
 * PropertyChanged after, and only when the new value differs from the stored one. The classes
 * share no state with each other; each keeps its own static empty changing-args object.
 */
namespace PrinterMOD {
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// Maps dbo.cybr_cp_area: each instance is one row, identified by its integer primary key, with
	/// a required name.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_cp_area")]
	public class cybr_cp_area : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared args object with an empty property name is passed on every changing
		/// notification, so nothing is allocated per set; listeners learn only that this entity is
		/// about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _int_areaid;
		
		private string _vch_name;

		
		public cybr_cp_area() {
		}
		
		/// <summary>
		/// Because Storage names the private field, LINQ to SQL writes _int_areaid directly when it
		/// loads rows, so materializing an entity raises no events; only assignments through the
		/// setter notify.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaid", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int int_areaid {
			get {
				return this._int_areaid;
			}
			set {
				// Assigning the value already held raises neither event, so a context tracking
				// this entity does not see it as modified.
				if ((this._int_areaid != value)) {
					// The changing event must fire before the field is overwritten, so a listener
					// can still read the old value; after the write, PropertyChanged reports the
					// specific property name.
					this.SendPropertyChanging();
					this._int_areaid = value;
					this.SendPropertyChanged("int_areaid");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency check in generated
		/// UPDATE statements, so a concurrent edit of only the name does not cause a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_name", DbType="VarChar(30) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string vch_name {
			get {
				return this._vch_name;
			}
			set {
				if ((this._vch_name != value)) {
					this.SendPropertyChanging();
					this._vch_name = value;
					this.SendPropertyChanged("vch_name");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			// With no subscriber the call does nothing, so entities used outside a context pay no
			// notification cost.
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.cybr_bt_dish_type, keyed by a four-character code; every other column here allows
	/// NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_bt_dish_type")]
	public class cybr_bt_dish_type : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ch_typeno;
		
		private string _vch_typename;
		
		private string _ch_seriesno;
		
		/// <summary>
		/// Nullable&lt;char&gt; mirrors a Char(1) column that allows NULL; null means no value is
		/// stored, which differs from any character.
		/// </summary>
		private System.Nullable<char> _ch_giftflag;
		
		/// <summary>
		/// Decimal(10,2) holds up to eight integer digits and two decimals, for example
		/// 12345678.99.
		/// </summary>
		private System.Nullable<decimal> _num_giftunit;
		
		private System.Nullable<decimal> _num_giftamount;
		
		private System.Nullable<char> _ch_labelprint_flag;
		
		private System.Nullable<char> _ch_tokenflag;

		private string _vch_picname;
		
		public cybr_bt_dish_type() {
		}
		
		/// <summary>
		/// Char(4) is fixed-width, so SQL Server returns shorter values padded with spaces; the
		/// setter's ordinal string comparison treats "12" and "12  " as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_typeno", DbType="Char(4) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ch_typeno {
			get {
				return this._ch_typeno;
			}
			set {
				if ((this._ch_typeno != value)) {
					this.SendPropertyChanging();
					this._ch_typeno = value;
					this.SendPropertyChanged("ch_typeno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_typename", DbType="VarChar(20)")]
		public string vch_typename {
			get {
				return this._vch_typename;
			}
			set {
				if ((this._vch_typename != value)) {
					this.SendPropertyChanging();
					this._vch_typename = value;
					this.SendPropertyChanged("vch_typename");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_seriesno", DbType="Char(2)")]
		public string ch_seriesno {
			get {
				return this._ch_seriesno;
			}
			set {
				if ((this._ch_seriesno != value)) {
					this.SendPropertyChanging();
					this._ch_seriesno = value;
					this.SendPropertyChanged("ch_seriesno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_giftflag", DbType="Char(1)")]
		public System.Nullable<char> ch_giftflag {
			get {
				return this._ch_giftflag;
			}
			set {
				// The lifted comparison counts null to 'A' as a change and raises both events,
				// while null to null counts as no change.
				if ((this._ch_giftflag != value)) {
					this.SendPropertyChanging();
					this._ch_giftflag = value;
					this.SendPropertyChanged("ch_giftflag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_giftunit", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_giftunit {
			get {
				return this._num_giftunit;
			}
			set {
				if ((this._num_giftunit != value)) {
					this.SendPropertyChanging();
					this._num_giftunit = value;
					this.SendPropertyChanged("num_giftunit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_giftamount", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_giftamount {
			get {
				return this._num_giftamount;
			}
			set {
				if ((this._num_giftamount != value)) {
					this.SendPropertyChanging();
					this._num_giftamount = value;
					this.SendPropertyChanged("num_giftamount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_labelprint_flag", DbType="Char(1)")]
		public System.Nullable<char> ch_labelprint_flag {
			get {
				return this._ch_labelprint_flag;
			}
			set {
				if ((this._ch_labelprint_flag != value)) {
					this.SendPropertyChanging();
					this._ch_labelprint_flag = value;
					this.SendPropertyChanged("ch_labelprint_flag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_tokenflag", DbType="Char(1)")]
		public System.Nullable<char> ch_tokenflag {
			get {
				return this._ch_tokenflag;
			}
			set {
				if ((this._ch_tokenflag != value)) {
					this.SendPropertyChanging();
					this._ch_tokenflag = value;
					this.SendPropertyChanged("ch_tokenflag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_picname", DbType="VarChar(128)")]
		public string vch_picname {
			get {
				return this._vch_picname;
			}
			set {
				if ((this._vch_picname != value)) {
					this.SendPropertyChanging();
					this._vch_picname = value;
					this.SendPropertyChanged("vch_picname");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps dbo.cybr_bt_table_area, keyed by a two-character code, with a required name of up to
	/// twelve characters.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_bt_table_area")]
	public class cybr_bt_table_area : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ch_areano;
		
		private string _vch_areaname;

		public cybr_bt_table_area() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_areano", DbType="Char(2) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ch_areano {
			get {
				return this._ch_areano;
			}
			set {
				if ((this._ch_areano != value)) {
					this.SendPropertyChanging();
					this._ch_areano = value;
					this.SendPropertyChanged("ch_areano");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column is required, but the setter itself still
		/// accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_areaname", DbType="VarChar(12) NOT NULL", CanBeNull=false)]
		public string vch_areaname {
			get {
				return this._vch_areaname;
			}
			set {
				if ((this._vch_areaname != value)) {
					this.SendPropertyChanging();
					this._vch_areaname = value;
					this.SendPropertyChanged("vch_areaname");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			// A new args object is built on each call because, unlike the shared changing args, it
			// carries the specific property name.
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
