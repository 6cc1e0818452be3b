namespace PrinterMOD {
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// A table zone (cybr_bt_table_area.ch_areano) in a kitchen area (cybr_cp_area.int_areaid),
	/// keyed by both, and the printer project (cybr_cp_project.int_id) of that zone; 0 for none.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_cp_area_detail")]
	public class cybr_cp_area_detail : INotifyPropertyChanging, INotifyPropertyChanged {

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _int_id;

		private int _int_areaid;

		private string _ch_areano;

		public cybr_cp_area_detail() {
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_id", DbType="Int NOT NULL")]
		public int int_id {
			get {
				return this._int_id;
			}
			set {
				if ((this._int_id != value)) {
					this.SendPropertyChanging();
					this._int_id = value;
					this.SendPropertyChanged("int_id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaid", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int int_areaid {
			get {
				return this._int_areaid;
			}
			set {
				if ((this._int_areaid != value)) {
					this.SendPropertyChanging();
					this._int_areaid = value;
					this.SendPropertyChanged("int_areaid");
				}
			}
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
		/// The zone's name for the area screen; no column, so LINQ to SQL neither loads nor saves it.
		/// </summary>
		public string areaname { get; set; }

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
}
