#pragma warning disable 1591

namespace PrinterMOD
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class cybr_bt_dish_series : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ch_seriesno;
		
		private string _vch_seriesname;
		
		public cybr_bt_dish_series()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_seriesno", DbType="Char(2) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ch_seriesno
		{
			get
			{
				return this._ch_seriesno;
			}
			set
			{
				if ((this._ch_seriesno != value))
				{
					this.SendPropertyChanging();
					this._ch_seriesno = value;
					this.SendPropertyChanged("ch_seriesno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_seriesname", DbType="VarChar(20)")]
		public string vch_seriesname
		{
			get
			{
				return this._vch_seriesname;
			}
			set
			{
				if ((this._vch_seriesname != value))
				{
					this.SendPropertyChanging();
					this._vch_seriesname = value;
					this.SendPropertyChanged("vch_seriesname");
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
