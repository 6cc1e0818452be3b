/*
 * Maps one row of the cybr_pr_format table, named by the class because TableAttribute gives no
 * name, to an object LINQ to SQL can track for changes. Ft_no, a non-null VarChar(4) primary key,
 * identifies the row. The other eight columns are nullable, with single-character columns held as
 * char? and Decimal(18,2) columns as decimal?. Each setter writes only when the new value differs
 * from the stored one. It raises PropertyChanging before the write and PropertyChanged after, so a
 * tracking DataContext can keep the original value and mark the entity as changed.
 */
namespace PrinterMOD {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class cybr_pr_format : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One reusable instance with an empty property name: PropertyChanging is always raised
		/// with it, so handlers cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Named in each ColumnAttribute's Storage, so LINQ to SQL fills these fields directly when
		/// loading rows and no change events fire during materialisation.
		/// </summary>
		private string _Ft_no;
		private string _Ft_name;
		private System.Nullable<char> _Ft_type;
		private System.Nullable<char> _Ft_enabled;
		private System.Nullable<char> _Ft_init;
		private System.Nullable<decimal> _Ft_left;
		private System.Nullable<decimal> _Ft_width;
		private System.Nullable<char> _Ft_head;
		private System.Nullable<int> _int_num;
		#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		#pragma warning restore 0067
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public cybr_pr_format() {
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to cache and match the row, and
		/// CanBeNull=false means a null value is not accepted as valid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_no", DbType="VarChar(4) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ft_no {
			get {
				return this._Ft_no;
			}
			set {
				if ((this._Ft_no != value)) {
					this.SendPropertyChanging();
					this._Ft_no = value;
					this.SendPropertyChanged("Ft_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_name", DbType="VarChar(30)")]
		public string Ft_name {
			get {
				return this._Ft_name;
			}
			set {
				if ((this._Ft_name != value)) {
					this.SendPropertyChanging();
					this._Ft_name = value;
					this.SendPropertyChanged("Ft_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_type", DbType="Char(1)")]
		public System.Nullable<char> Ft_type {
			get {
				return this._Ft_type;
			}
			set {
				// Lifted nullable comparison: null to null counts as no change, while null to 'A'
				// or 'A' to null counts as a change and raises both events.
				if ((this._Ft_type != value)) {
					this.SendPropertyChanging();
					this._Ft_type = value;
					this.SendPropertyChanged("Ft_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_enabled", DbType="Char(1)")]
		public System.Nullable<char> Ft_enabled {
			get {
				return this._Ft_enabled;
			}
			set {
				if ((this._Ft_enabled != value)) {
					this.SendPropertyChanging();
					this._Ft_enabled = value;
					this.SendPropertyChanged("Ft_enabled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_init", DbType="Char(1)")]
		public System.Nullable<char> Ft_init {
			get {
				return this._Ft_init;
			}
			set {
				if ((this._Ft_init != value)) {
					this.SendPropertyChanging();
					this._Ft_init = value;
					this.SendPropertyChanged("Ft_init");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_left", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> Ft_left {
			get {
				return this._Ft_left;
			}
			set {
				// Decimal equality ignores scale: 1.0m != 1.00m is false, so a value differing
				// only in trailing zeros raises no events and the old value is kept.
				if ((this._Ft_left != value)) {
					this.SendPropertyChanging();
					this._Ft_left = value;
					this.SendPropertyChanged("Ft_left");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_width", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> Ft_width {
			get {
				return this._Ft_width;
			}
			set {
				if ((this._Ft_width != value)) {
					this.SendPropertyChanging();
					this._Ft_width = value;
					this.SendPropertyChanged("Ft_width");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_head", DbType="Char(1)")]
		public System.Nullable<char> Ft_head {
			get {
				return this._Ft_head;
			}
			set {
				if ((this._Ft_head != value)) {
					this.SendPropertyChanging();
					this._Ft_head = value;
					this.SendPropertyChanged("Ft_head");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_num", DbType="Int")]
		public System.Nullable<int> int_num {
			get {
				return this._int_num;
			}
			set {
				if ((this._int_num != value)) {
					this.SendPropertyChanging();
					this._int_num = value;
					this.SendPropertyChanged("int_num");
				}
			}
		}
		
		/// <summary>
		/// Called before the backing field is written, so a listener can still read the original
		/// value when it handles the event.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args on each call, carrying the name the setter passes, which in every
		/// setter here matches the property's own name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
