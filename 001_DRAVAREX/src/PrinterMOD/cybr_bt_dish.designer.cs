#pragma warning disable 1591

namespace PrinterMOD
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_bt_dish")]
	public partial class cybr_bt_dish : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ch_dishno;
		
		private string _vch_subno;
		
		private string _vch_dishname;
		
		private string _vch_spell;
		
		private string _vch_english;
		
		private string _ch_seriesno;
		
		private string _ch_typeno;
		
		private string _ch_unitno;
		
		private string _vch_spec;
		
		private System.Nullable<char> _Ch_lowflag;
		
		private System.Nullable<char> _Ch_tempflag;
		
		private System.Nullable<char> _Ch_editnumflag;
		
		private System.Nullable<char> _ch_serviceflag;
		
		private System.Nullable<decimal> _num_price1;
		
		private System.Nullable<decimal> _Num_price2;
		
		private System.Nullable<decimal> _Num_price3;
		
		private System.Nullable<decimal> _num_m_price1;
		
		private System.Nullable<decimal> _Num_m_price2;
		
		private System.Nullable<decimal> _Num_m_price3;
		
		private System.Nullable<char> _ch_stopflag;
		
		private System.Nullable<char> _ch_suitflag;
		
		private System.Nullable<char> _ch_curflag;
		
		private System.Nullable<char> _ch_discount;
		
		private System.Nullable<char> _ch_downflag;
		
		private System.Nullable<char> _ch_dishflag;
		
		private System.Nullable<char> _ch_dishtype;
		
		private System.Nullable<decimal> _num_dish_deduct;
		
		private System.Nullable<decimal> _int_dish_deduct;
		
		private System.Nullable<char> _ch_deductflag;
		
		private System.Nullable<char> _ch_deducttype;
		
		private System.Nullable<decimal> _Num_deduct;
		
		private System.Nullable<decimal> _Int_deduct;
		
		private System.Nullable<char> _ch_saleflag;
		
		private System.Nullable<char> _ch_saletype;
		
		private System.Nullable<decimal> _num_sale;
		
		private System.Nullable<decimal> _int_sale_deduct;
		
		private string _Ch_deptno;
		
		private System.Nullable<System.DateTime> _dt_build;
		
		private System.Nullable<char> _ch_spellflag;
		
		private char _ch_eatflag;
		
		private System.Nullable<char> _ch_itemflag;
		
		private string _ch_materialno;
		
		#region 可扩展性方法定义
    partial void OnCreated();
    partial void Onch_dishnoChanging(string value);
    partial void Onch_dishnoChanged();
    partial void Onvch_subnoChanging(string value);
    partial void Onvch_subnoChanged();
    partial void Onvch_dishnameChanging(string value);
    partial void Onvch_dishnameChanged();
    partial void Onvch_spellChanging(string value);
    partial void Onvch_spellChanged();
    partial void Onvch_englishChanging(string value);
    partial void Onvch_englishChanged();
    partial void Onch_seriesnoChanging(string value);
    partial void Onch_seriesnoChanged();
    partial void Onch_typenoChanging(string value);
    partial void Onch_typenoChanged();
    partial void Onch_unitnoChanging(string value);
    partial void Onch_unitnoChanged();
    partial void Onvch_specChanging(string value);
    partial void Onvch_specChanged();
    partial void OnCh_lowflagChanging(System.Nullable<char> value);
    partial void OnCh_lowflagChanged();
    partial void OnCh_tempflagChanging(System.Nullable<char> value);
    partial void OnCh_tempflagChanged();
    partial void OnCh_editnumflagChanging(System.Nullable<char> value);
    partial void OnCh_editnumflagChanged();
    partial void Onch_serviceflagChanging(System.Nullable<char> value);
    partial void Onch_serviceflagChanged();
    partial void Onnum_price1Changing(System.Nullable<decimal> value);
    partial void Onnum_price1Changed();
    partial void OnNum_price2Changing(System.Nullable<decimal> value);
    partial void OnNum_price2Changed();
    partial void OnNum_price3Changing(System.Nullable<decimal> value);
    partial void OnNum_price3Changed();
    partial void Onnum_m_price1Changing(System.Nullable<decimal> value);
    partial void Onnum_m_price1Changed();
    partial void OnNum_m_price2Changing(System.Nullable<decimal> value);
    partial void OnNum_m_price2Changed();
    partial void OnNum_m_price3Changing(System.Nullable<decimal> value);
    partial void OnNum_m_price3Changed();
    partial void Onch_stopflagChanging(System.Nullable<char> value);
    partial void Onch_stopflagChanged();
    partial void Onch_suitflagChanging(System.Nullable<char> value);
    partial void Onch_suitflagChanged();
    partial void Onch_curflagChanging(System.Nullable<char> value);
    partial void Onch_curflagChanged();
    partial void Onch_discountChanging(System.Nullable<char> value);
    partial void Onch_discountChanged();
    partial void Onch_downflagChanging(System.Nullable<char> value);
    partial void Onch_downflagChanged();
    partial void Onch_dishflagChanging(System.Nullable<char> value);
    partial void Onch_dishflagChanged();
    partial void Onch_dishtypeChanging(System.Nullable<char> value);
    partial void Onch_dishtypeChanged();
    partial void Onnum_dish_deductChanging(System.Nullable<decimal> value);
    partial void Onnum_dish_deductChanged();
    partial void Onint_dish_deductChanging(System.Nullable<decimal> value);
    partial void Onint_dish_deductChanged();
    partial void Onch_deductflagChanging(System.Nullable<char> value);
    partial void Onch_deductflagChanged();
    partial void Onch_deducttypeChanging(System.Nullable<char> value);
    partial void Onch_deducttypeChanged();
    partial void OnNum_deductChanging(System.Nullable<decimal> value);
    partial void OnNum_deductChanged();
    partial void OnInt_deductChanging(System.Nullable<decimal> value);
    partial void OnInt_deductChanged();
    partial void Onch_saleflagChanging(System.Nullable<char> value);
    partial void Onch_saleflagChanged();
    partial void Onch_saletypeChanging(System.Nullable<char> value);
    partial void Onch_saletypeChanged();
    partial void Onnum_saleChanging(System.Nullable<decimal> value);
    partial void Onnum_saleChanged();
    partial void Onint_sale_deductChanging(System.Nullable<decimal> value);
    partial void Onint_sale_deductChanged();
    partial void OnCh_deptnoChanging(string value);
    partial void OnCh_deptnoChanged();
    partial void Ondt_buildChanging(System.Nullable<System.DateTime> value);
    partial void Ondt_buildChanged();
    partial void Onch_spellflagChanging(System.Nullable<char> value);
    partial void Onch_spellflagChanged();
    partial void Onch_eatflagChanging(char value);
    partial void Onch_eatflagChanged();
    partial void Onch_itemflagChanging(System.Nullable<char> value);
    partial void Onch_itemflagChanged();
    partial void Onch_materialnoChanging(string value);
    partial void Onch_materialnoChanged();
    #endregion
    
    public cybr_bt_dish()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_dishno", DbType="Char(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
					this.Onch_dishnoChanging(value);
					this.SendPropertyChanging();
					this._ch_dishno = value;
					this.SendPropertyChanged("ch_dishno");
					this.Onch_dishnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_subno", DbType="VarChar(20)")]
		public string vch_subno
		{
			get
			{
				return this._vch_subno;
			}
			set
			{
				if ((this._vch_subno != value))
				{
					this.Onvch_subnoChanging(value);
					this.SendPropertyChanging();
					this._vch_subno = value;
					this.SendPropertyChanged("vch_subno");
					this.Onvch_subnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_dishname", DbType="VarChar(30)")]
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
					this.Onvch_dishnameChanging(value);
					this.SendPropertyChanging();
					this._vch_dishname = value;
					this.SendPropertyChanged("vch_dishname");
					this.Onvch_dishnameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_spell", DbType="VarChar(15)")]
		public string vch_spell
		{
			get
			{
				return this._vch_spell;
			}
			set
			{
				if ((this._vch_spell != value))
				{
					this.Onvch_spellChanging(value);
					this.SendPropertyChanging();
					this._vch_spell = value;
					this.SendPropertyChanged("vch_spell");
					this.Onvch_spellChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_english", DbType="VarChar(40)")]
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
					this.Onvch_englishChanging(value);
					this.SendPropertyChanging();
					this._vch_english = value;
					this.SendPropertyChanged("vch_english");
					this.Onvch_englishChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_seriesno", DbType="Char(2)")]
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
					this.Onch_seriesnoChanging(value);
					this.SendPropertyChanging();
					this._ch_seriesno = value;
					this.SendPropertyChanged("ch_seriesno");
					this.Onch_seriesnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_typeno", DbType="Char(4)")]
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
					this.Onch_typenoChanging(value);
					this.SendPropertyChanging();
					this._ch_typeno = value;
					this.SendPropertyChanged("ch_typeno");
					this.Onch_typenoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_unitno", DbType="Char(3)")]
		public string ch_unitno
		{
			get
			{
				return this._ch_unitno;
			}
			set
			{
				if ((this._ch_unitno != value))
				{
					this.Onch_unitnoChanging(value);
					this.SendPropertyChanging();
					this._ch_unitno = value;
					this.SendPropertyChanged("ch_unitno");
					this.Onch_unitnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vch_spec", DbType="VarChar(20)")]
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
					this.Onvch_specChanging(value);
					this.SendPropertyChanging();
					this._vch_spec = value;
					this.SendPropertyChanged("vch_spec");
					this.Onvch_specChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ch_lowflag", DbType="Char(1)")]
		public System.Nullable<char> Ch_lowflag
		{
			get
			{
				return this._Ch_lowflag;
			}
			set
			{
				if ((this._Ch_lowflag != value))
				{
					this.OnCh_lowflagChanging(value);
					this.SendPropertyChanging();
					this._Ch_lowflag = value;
					this.SendPropertyChanged("Ch_lowflag");
					this.OnCh_lowflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ch_tempflag", DbType="Char(1)")]
		public System.Nullable<char> Ch_tempflag
		{
			get
			{
				return this._Ch_tempflag;
			}
			set
			{
				if ((this._Ch_tempflag != value))
				{
					this.OnCh_tempflagChanging(value);
					this.SendPropertyChanging();
					this._Ch_tempflag = value;
					this.SendPropertyChanged("Ch_tempflag");
					this.OnCh_tempflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ch_editnumflag", DbType="Char(1)")]
		public System.Nullable<char> Ch_editnumflag
		{
			get
			{
				return this._Ch_editnumflag;
			}
			set
			{
				if ((this._Ch_editnumflag != value))
				{
					this.OnCh_editnumflagChanging(value);
					this.SendPropertyChanging();
					this._Ch_editnumflag = value;
					this.SendPropertyChanged("Ch_editnumflag");
					this.OnCh_editnumflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_serviceflag", DbType="Char(1)")]
		public System.Nullable<char> ch_serviceflag
		{
			get
			{
				return this._ch_serviceflag;
			}
			set
			{
				if ((this._ch_serviceflag != value))
				{
					this.Onch_serviceflagChanging(value);
					this.SendPropertyChanging();
					this._ch_serviceflag = value;
					this.SendPropertyChanged("ch_serviceflag");
					this.Onch_serviceflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_price1", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_price1
		{
			get
			{
				return this._num_price1;
			}
			set
			{
				if ((this._num_price1 != value))
				{
					this.Onnum_price1Changing(value);
					this.SendPropertyChanging();
					this._num_price1 = value;
					this.SendPropertyChanged("num_price1");
					this.Onnum_price1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num_price2", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Num_price2
		{
			get
			{
				return this._Num_price2;
			}
			set
			{
				if ((this._Num_price2 != value))
				{
					this.OnNum_price2Changing(value);
					this.SendPropertyChanging();
					this._Num_price2 = value;
					this.SendPropertyChanged("Num_price2");
					this.OnNum_price2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num_price3", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Num_price3
		{
			get
			{
				return this._Num_price3;
			}
			set
			{
				if ((this._Num_price3 != value))
				{
					this.OnNum_price3Changing(value);
					this.SendPropertyChanging();
					this._Num_price3 = value;
					this.SendPropertyChanged("Num_price3");
					this.OnNum_price3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_m_price1", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_m_price1
		{
			get
			{
				return this._num_m_price1;
			}
			set
			{
				if ((this._num_m_price1 != value))
				{
					this.Onnum_m_price1Changing(value);
					this.SendPropertyChanging();
					this._num_m_price1 = value;
					this.SendPropertyChanged("num_m_price1");
					this.Onnum_m_price1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num_m_price2", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Num_m_price2
		{
			get
			{
				return this._Num_m_price2;
			}
			set
			{
				if ((this._Num_m_price2 != value))
				{
					this.OnNum_m_price2Changing(value);
					this.SendPropertyChanging();
					this._Num_m_price2 = value;
					this.SendPropertyChanged("Num_m_price2");
					this.OnNum_m_price2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num_m_price3", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Num_m_price3
		{
			get
			{
				return this._Num_m_price3;
			}
			set
			{
				if ((this._Num_m_price3 != value))
				{
					this.OnNum_m_price3Changing(value);
					this.SendPropertyChanging();
					this._Num_m_price3 = value;
					this.SendPropertyChanged("Num_m_price3");
					this.OnNum_m_price3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_stopflag", DbType="Char(1)")]
		public System.Nullable<char> ch_stopflag
		{
			get
			{
				return this._ch_stopflag;
			}
			set
			{
				if ((this._ch_stopflag != value))
				{
					this.Onch_stopflagChanging(value);
					this.SendPropertyChanging();
					this._ch_stopflag = value;
					this.SendPropertyChanged("ch_stopflag");
					this.Onch_stopflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_suitflag", DbType="Char(1)")]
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
					this.Onch_suitflagChanging(value);
					this.SendPropertyChanging();
					this._ch_suitflag = value;
					this.SendPropertyChanged("ch_suitflag");
					this.Onch_suitflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_curflag", DbType="Char(1)")]
		public System.Nullable<char> ch_curflag
		{
			get
			{
				return this._ch_curflag;
			}
			set
			{
				if ((this._ch_curflag != value))
				{
					this.Onch_curflagChanging(value);
					this.SendPropertyChanging();
					this._ch_curflag = value;
					this.SendPropertyChanged("ch_curflag");
					this.Onch_curflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_discount", DbType="Char(1)")]
		public System.Nullable<char> ch_discount
		{
			get
			{
				return this._ch_discount;
			}
			set
			{
				if ((this._ch_discount != value))
				{
					this.Onch_discountChanging(value);
					this.SendPropertyChanging();
					this._ch_discount = value;
					this.SendPropertyChanged("ch_discount");
					this.Onch_discountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_downflag", DbType="Char(1)")]
		public System.Nullable<char> ch_downflag
		{
			get
			{
				return this._ch_downflag;
			}
			set
			{
				if ((this._ch_downflag != value))
				{
					this.Onch_downflagChanging(value);
					this.SendPropertyChanging();
					this._ch_downflag = value;
					this.SendPropertyChanged("ch_downflag");
					this.Onch_downflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_dishflag", DbType="Char(1)")]
		public System.Nullable<char> ch_dishflag
		{
			get
			{
				return this._ch_dishflag;
			}
			set
			{
				if ((this._ch_dishflag != value))
				{
					this.Onch_dishflagChanging(value);
					this.SendPropertyChanging();
					this._ch_dishflag = value;
					this.SendPropertyChanged("ch_dishflag");
					this.Onch_dishflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_dishtype", DbType="Char(1)")]
		public System.Nullable<char> ch_dishtype
		{
			get
			{
				return this._ch_dishtype;
			}
			set
			{
				if ((this._ch_dishtype != value))
				{
					this.Onch_dishtypeChanging(value);
					this.SendPropertyChanging();
					this._ch_dishtype = value;
					this.SendPropertyChanged("ch_dishtype");
					this.Onch_dishtypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_dish_deduct", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_dish_deduct
		{
			get
			{
				return this._num_dish_deduct;
			}
			set
			{
				if ((this._num_dish_deduct != value))
				{
					this.Onnum_dish_deductChanging(value);
					this.SendPropertyChanging();
					this._num_dish_deduct = value;
					this.SendPropertyChanged("num_dish_deduct");
					this.Onnum_dish_deductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_dish_deduct", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> int_dish_deduct
		{
			get
			{
				return this._int_dish_deduct;
			}
			set
			{
				if ((this._int_dish_deduct != value))
				{
					this.Onint_dish_deductChanging(value);
					this.SendPropertyChanging();
					this._int_dish_deduct = value;
					this.SendPropertyChanged("int_dish_deduct");
					this.Onint_dish_deductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_deductflag", DbType="Char(1)")]
		public System.Nullable<char> ch_deductflag
		{
			get
			{
				return this._ch_deductflag;
			}
			set
			{
				if ((this._ch_deductflag != value))
				{
					this.Onch_deductflagChanging(value);
					this.SendPropertyChanging();
					this._ch_deductflag = value;
					this.SendPropertyChanged("ch_deductflag");
					this.Onch_deductflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_deducttype", DbType="Char(1)")]
		public System.Nullable<char> ch_deducttype
		{
			get
			{
				return this._ch_deducttype;
			}
			set
			{
				if ((this._ch_deducttype != value))
				{
					this.Onch_deducttypeChanging(value);
					this.SendPropertyChanging();
					this._ch_deducttype = value;
					this.SendPropertyChanged("ch_deducttype");
					this.Onch_deducttypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num_deduct", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Num_deduct
		{
			get
			{
				return this._Num_deduct;
			}
			set
			{
				if ((this._Num_deduct != value))
				{
					this.OnNum_deductChanging(value);
					this.SendPropertyChanging();
					this._Num_deduct = value;
					this.SendPropertyChanged("Num_deduct");
					this.OnNum_deductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Int_deduct", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Int_deduct
		{
			get
			{
				return this._Int_deduct;
			}
			set
			{
				if ((this._Int_deduct != value))
				{
					this.OnInt_deductChanging(value);
					this.SendPropertyChanging();
					this._Int_deduct = value;
					this.SendPropertyChanged("Int_deduct");
					this.OnInt_deductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_saleflag", DbType="Char(1)")]
		public System.Nullable<char> ch_saleflag
		{
			get
			{
				return this._ch_saleflag;
			}
			set
			{
				if ((this._ch_saleflag != value))
				{
					this.Onch_saleflagChanging(value);
					this.SendPropertyChanging();
					this._ch_saleflag = value;
					this.SendPropertyChanged("ch_saleflag");
					this.Onch_saleflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_saletype", DbType="Char(1)")]
		public System.Nullable<char> ch_saletype
		{
			get
			{
				return this._ch_saletype;
			}
			set
			{
				if ((this._ch_saletype != value))
				{
					this.Onch_saletypeChanging(value);
					this.SendPropertyChanging();
					this._ch_saletype = value;
					this.SendPropertyChanged("ch_saletype");
					this.Onch_saletypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_sale", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> num_sale
		{
			get
			{
				return this._num_sale;
			}
			set
			{
				if ((this._num_sale != value))
				{
					this.Onnum_saleChanging(value);
					this.SendPropertyChanging();
					this._num_sale = value;
					this.SendPropertyChanged("num_sale");
					this.Onnum_saleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_sale_deduct", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> int_sale_deduct
		{
			get
			{
				return this._int_sale_deduct;
			}
			set
			{
				if ((this._int_sale_deduct != value))
				{
					this.Onint_sale_deductChanging(value);
					this.SendPropertyChanging();
					this._int_sale_deduct = value;
					this.SendPropertyChanged("int_sale_deduct");
					this.Onint_sale_deductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ch_deptno", DbType="Char(2)")]
		public string Ch_deptno
		{
			get
			{
				return this._Ch_deptno;
			}
			set
			{
				if ((this._Ch_deptno != value))
				{
					this.OnCh_deptnoChanging(value);
					this.SendPropertyChanging();
					this._Ch_deptno = value;
					this.SendPropertyChanged("Ch_deptno");
					this.OnCh_deptnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dt_build", DbType="DateTime")]
		public System.Nullable<System.DateTime> dt_build
		{
			get
			{
				return this._dt_build;
			}
			set
			{
				if ((this._dt_build != value))
				{
					this.Ondt_buildChanging(value);
					this.SendPropertyChanging();
					this._dt_build = value;
					this.SendPropertyChanged("dt_build");
					this.Ondt_buildChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_spellflag", DbType="Char(1)")]
		public System.Nullable<char> ch_spellflag
		{
			get
			{
				return this._ch_spellflag;
			}
			set
			{
				if ((this._ch_spellflag != value))
				{
					this.Onch_spellflagChanging(value);
					this.SendPropertyChanging();
					this._ch_spellflag = value;
					this.SendPropertyChanged("ch_spellflag");
					this.Onch_spellflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_eatflag", DbType="Char(1) NOT NULL")]
		public char ch_eatflag
		{
			get
			{
				return this._ch_eatflag;
			}
			set
			{
				if ((this._ch_eatflag != value))
				{
					this.Onch_eatflagChanging(value);
					this.SendPropertyChanging();
					this._ch_eatflag = value;
					this.SendPropertyChanged("ch_eatflag");
					this.Onch_eatflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_itemflag", DbType="Char(1)")]
		public System.Nullable<char> ch_itemflag
		{
			get
			{
				return this._ch_itemflag;
			}
			set
			{
				if ((this._ch_itemflag != value))
				{
					this.Onch_itemflagChanging(value);
					this.SendPropertyChanging();
					this._ch_itemflag = value;
					this.SendPropertyChanged("ch_itemflag");
					this.Onch_itemflagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_materialno", DbType="Char(7)")]
		public string ch_materialno
		{
			get
			{
				return this._ch_materialno;
			}
			set
			{
				if ((this._ch_materialno != value))
				{
					this.Onch_materialnoChanging(value);
					this.SendPropertyChanging();
					this._ch_materialno = value;
					this.SendPropertyChanged("ch_materialno");
					this.Onch_materialnoChanged();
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
