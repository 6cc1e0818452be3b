/*
 * Maps rows of the dbo.cybr_cp_dish_print table to objects through LINQ to SQL attributes, with
 * ch_dishno and ch_kind together forming the primary key. Every mapped property setter follows one
 * order on a real change: partial Changing hook, PropertyChanging event, field store,
 * PropertyChanged event with the property name, partial Changed hook. Raising PropertyChanging
 * before the store lets a change tracker see the old value first. The unmapped members (Isoutflag,
 * the two mode-name properties and the name strings) sit on top of the mapped fields and are
 * neither loaded nor saved.
 */
#pragma warning disable 1591

namespace PrinterMOD
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_cp_dish_print")]
	public partial class cybr_cp_dish_print : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// event, so handlers cannot tell which property is about to change and should not rely on
		/// the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// First half of the composite key; the column is fixed-width Char(7), so SQL Server pads
		/// shorter values with spaces and values read back may carry trailing blanks.
		/// </summary>
		private string _ch_dishno;
		
		/// <summary>
		/// Second half of the key; being a plain char it cannot be null and holds '\0' on a fresh
		/// instance until assigned.
		/// </summary>
		private char _ch_kind;
		
		/// <summary>
		/// Read by cpModeName, which treats null the same as '0'.
		/// </summary>
		private System.Nullable<char> _ch_cpmode;
		
		private System.Nullable<int> _int_id;
		
		private System.Nullable<int> _int_id2;
		
		private System.Nullable<int> _int_id3;
		
		private System.Nullable<int> _int_areaid;
		
		private System.Nullable<int> _int_areaid2;
		
		private System.Nullable<int> _int_areaid3;
		
		/// <summary>
		/// Read by outModeName, which treats null the same as '0'.
		/// </summary>
		private System.Nullable<char> _ch_outmode;
		
		private System.Nullable<int> _int_outid1;
		
		private System.Nullable<int> _int_outid2;
		
		private System.Nullable<int> _int_outid3;
		
		private System.Nullable<int> _int_areaout1;
		
		private System.Nullable<int> _int_areaout2;
		
		private System.Nullable<int> _int_areaout3;
		
		private System.Nullable<int> _int_outminute;
		
		private System.Nullable<int> _int_outminute2;
		
		/// <summary>
		/// Backing store for Isoutflag; the column may hold null or any character, while Isoutflag
		/// only ever writes '1' or '0'.
		/// </summary>
		private System.Nullable<char> _ch_outflag;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks: any left without a body in another part of the class are dropped by the
    /// compiler together with their calls. OnCreated runs once per instance built through the
    /// parameterless constructor.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the proposed value before anything is stored or announced, so an
    /// exception thrown there leaves the field and listeners untouched.
    /// </summary>
    partial void Onch_dishnoChanging(string value);
    partial void Onch_dishnoChanged();
    partial void Onch_kindChanging(char value);
    partial void Onch_kindChanged();
    partial void Onch_cpmodeChanging(System.Nullable<char> value);
    partial void Onch_cpmodeChanged();
    partial void Onint_idChanging(System.Nullable<int> value);
    partial void Onint_idChanged();
    partial void Onint_id2Changing(System.Nullable<int> value);
    partial void Onint_id2Changed();
    partial void Onint_id3Changing(System.Nullable<int> value);
    partial void Onint_id3Changed();
    partial void Onint_areaidChanging(System.Nullable<int> value);
    partial void Onint_areaidChanged();
    partial void Onint_areaid2Changing(System.Nullable<int> value);
    partial void Onint_areaid2Changed();
    partial void Onint_areaid3Changing(System.Nullable<int> value);
    partial void Onint_areaid3Changed();
    partial void Onch_outmodeChanging(System.Nullable<char> value);
    partial void Onch_outmodeChanged();
    partial void Onint_outid1Changing(System.Nullable<int> value);
    partial void Onint_outid1Changed();
    partial void Onint_outid2Changing(System.Nullable<int> value);
    partial void Onint_outid2Changed();
    partial void Onint_outid3Changing(System.Nullable<int> value);
    partial void Onint_outid3Changed();
    partial void Onint_areaout1Changing(System.Nullable<int> value);
    partial void Onint_areaout1Changed();
    partial void Onint_areaout2Changing(System.Nullable<int> value);
    partial void Onint_areaout2Changed();
    partial void Onint_areaout3Changing(System.Nullable<int> value);
    partial void Onint_areaout3Changed();
    partial void Onint_outminuteChanging(System.Nullable<int> value);
    partial void Onint_outminuteChanged();
    partial void Onint_outminute2Changing(System.Nullable<int> value);
    partial void Onint_outminute2Changed();
    partial void Onch_outflagChanging(System.Nullable<char> value);
    partial void Onch_outflagChanged();
    #endregion
		
    /// <summary>
    /// Unmapped bool view of ch_outflag: null gives false, '1' gives true, and any other character
    /// such as '0' or 'Y' gives false.
    /// </summary>
    public bool Isoutflag
        {
            get
            {
                if (ch_outflag != null)
                {
                    // Lifted nullable comparison; the null check above already rules out the null
                    // case, so this is a plain character test.
                    return ch_outflag == '1';
                }
                return false;
            }
            // Writes through the ch_outflag setter so hooks and events fire; e.g. setting false on
            // a null flag stores '0' and raises events even though the getter returned false both
            // before and after.
            set
            {
                if (value == true)
                {
                    this.ch_outflag = '1';
                }
                else
                {
                    this.ch_outflag = '0';
                }
            }
        }
/// <summary>
/// Read-only label for ch_cpmode: null is treated as '0', the three known codes map to fixed
/// labels, and any other character (e.g. '3') yields an empty string. No PropertyChanged is raised
/// for this name when ch_cpmode changes, so a binding showing it does not refresh on its own.
/// </summary>
public string cpModeName
        {
            get
            {
                string strRet = "";
                char charMode = ('0');
                if (this._ch_cpmode.HasValue)
                    charMode = (this._ch_cpmode.Value);
                else
                    charMode = ('0');
                // Characters with no case fall through and leave strRet as the empty string set
                // above.
                switch (charMode)
                {
                    case '0':
                        strRet = "不厨打";
                        break;
                    case '1':
                        strRet = "厨打";
                        break;
                    case '2':
                        strRet = "区域厨打";
                        break;
                }
                return strRet;
            }
        }
        /// <summary>
        /// Same mapping scheme as cpModeName but over ch_outmode: null counts as '0', unknown codes
        /// give an empty string, and no change event is raised under this name.
        /// </summary>
        public string outModeName
        {
            get
            {
                string strRet = "";
                char charMode = ('0');
                if (this._ch_outmode.HasValue)
                    charMode = (this._ch_outmode.Value);
                else
                    charMode = ('0');
                switch (charMode)
                {
                    case '0':
                        strRet = "不打印";
                        break;
                    case '1':
                        strRet = "打印";
                        break;
                    case '2':
                        strRet = "区域打印";
                        break;
                }
                return strRet;
            }
        }
        /// <summary>
        /// Plain unmapped display strings: they have no column attribute, so LINQ to SQL neither
        /// loads nor saves them, and assigning them raises no change events.
        /// </summary>
        public string dishname { get; set; }
        public string int_idname { get; set; }
        public string int_id2name { get; set; }
        public string int_id3name { get; set; }
        public string int_areaidname { get; set; }
        public string int_areaid2name { get; set; }
        public string int_areaid3name { get; set; }
        public string int_outid1name { get; set; }
        public string int_outid2name { get; set; }
        public string int_outid3name { get; set; }
        public string int_areaout1name { get; set; }
        public string int_areaout2name { get; set; }
        public string int_areaout3name { get; set; }
		
		/// <summary>
		/// Only constructor; calls the OnCreated hook so another part of the class can set
		/// defaults.
		/// </summary>
		public cybr_cp_dish_print()
		{
			OnCreated();
		}
		
		/// <summary>
		/// CanBeNull=false together with NOT NULL marks this key column as required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_dishno", DbType="Char(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ch_dishno
		{
			get
			{
				return this._ch_dishno;
			}
			set
			{
				// String inequality compares contents, so assigning an equal value skips hooks and
				// events and the entity is not reported as changed.
				if ((this._ch_dishno != value))
				{
					this.Onch_dishnoChanging(value);
					// Announced before the store so a listener can still read the old value.
					this.SendPropertyChanging();
					this._ch_dishno = value;
					// The name passed here must match the property name, because listeners look
					// properties up by this string.
					this.SendPropertyChanged("ch_dishno");
					this.Onch_dishnoChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column; the char type already rules out null, so no CanBeNull setting is needed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_kind", DbType="Char(1) NOT NULL", IsPrimaryKey=true)]
		public char ch_kind
		{
			get
			{
				return this._ch_kind;
			}
			set
			{
				if ((this._ch_kind != value))
				{
					this.Onch_kindChanging(value);
					this.SendPropertyChanging();
					this._ch_kind = value;
					this.SendPropertyChanged("ch_kind");
					this.Onch_kindChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_cpmode", DbType="Char(1)")]
		public System.Nullable<char> ch_cpmode
		{
			get
			{
				return this._ch_cpmode;
			}
			set
			{
				// Lifted nullable inequality: null to null counts as equal and raises nothing,
				// while null to '0' counts as a change and raises both events.
				if ((this._ch_cpmode != value))
				{
					this.Onch_cpmodeChanging(value);
					this.SendPropertyChanging();
					this._ch_cpmode = value;
					this.SendPropertyChanged("ch_cpmode");
					this.Onch_cpmodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_id", DbType="Int")]
		public System.Nullable<int> int_id
		{
			get
			{
				return this._int_id;
			}
			set
			{
				if ((this._int_id != value))
				{
					this.Onint_idChanging(value);
					this.SendPropertyChanging();
					this._int_id = value;
					this.SendPropertyChanged("int_id");
					this.Onint_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_id2", DbType="Int")]
		public System.Nullable<int> int_id2
		{
			get
			{
				return this._int_id2;
			}
			set
			{
				if ((this._int_id2 != value))
				{
					this.Onint_id2Changing(value);
					this.SendPropertyChanging();
					this._int_id2 = value;
					this.SendPropertyChanged("int_id2");
					this.Onint_id2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_id3", DbType="Int")]
		public System.Nullable<int> int_id3
		{
			get
			{
				return this._int_id3;
			}
			set
			{
				if ((this._int_id3 != value))
				{
					this.Onint_id3Changing(value);
					this.SendPropertyChanging();
					this._int_id3 = value;
					this.SendPropertyChanged("int_id3");
					this.Onint_id3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaid", DbType="Int")]
		public System.Nullable<int> int_areaid
		{
			get
			{
				return this._int_areaid;
			}
			set
			{
				if ((this._int_areaid != value))
				{
					this.Onint_areaidChanging(value);
					this.SendPropertyChanging();
					this._int_areaid = value;
					this.SendPropertyChanged("int_areaid");
					this.Onint_areaidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaid2", DbType="Int")]
		public System.Nullable<int> int_areaid2
		{
			get
			{
				return this._int_areaid2;
			}
			set
			{
				if ((this._int_areaid2 != value))
				{
					this.Onint_areaid2Changing(value);
					this.SendPropertyChanging();
					this._int_areaid2 = value;
					this.SendPropertyChanged("int_areaid2");
					this.Onint_areaid2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaid3", DbType="Int")]
		public System.Nullable<int> int_areaid3
		{
			get
			{
				return this._int_areaid3;
			}
			set
			{
				if ((this._int_areaid3 != value))
				{
					this.Onint_areaid3Changing(value);
					this.SendPropertyChanging();
					this._int_areaid3 = value;
					this.SendPropertyChanged("int_areaid3");
					this.Onint_areaid3Changed();
				}
			}
		}
		
		/// <summary>
		/// ch_outmode setter notifies only under "ch_outmode"; outModeName depends on it but gets
		/// no event of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_outmode", DbType="Char(1)")]
		public System.Nullable<char> ch_outmode
		{
			get
			{
				return this._ch_outmode;
			}
			set
			{
				if ((this._ch_outmode != value))
				{
					this.Onch_outmodeChanging(value);
					this.SendPropertyChanging();
					this._ch_outmode = value;
					this.SendPropertyChanged("ch_outmode");
					this.Onch_outmodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_outid1", DbType="Int")]
		public System.Nullable<int> int_outid1
		{
			get
			{
				return this._int_outid1;
			}
			set
			{
				if ((this._int_outid1 != value))
				{
					this.Onint_outid1Changing(value);
					this.SendPropertyChanging();
					this._int_outid1 = value;
					this.SendPropertyChanged("int_outid1");
					this.Onint_outid1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_outid2", DbType="Int")]
		public System.Nullable<int> int_outid2
		{
			get
			{
				return this._int_outid2;
			}
			set
			{
				if ((this._int_outid2 != value))
				{
					this.Onint_outid2Changing(value);
					this.SendPropertyChanging();
					this._int_outid2 = value;
					this.SendPropertyChanged("int_outid2");
					this.Onint_outid2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_outid3", DbType="Int")]
		public System.Nullable<int> int_outid3
		{
			get
			{
				return this._int_outid3;
			}
			set
			{
				if ((this._int_outid3 != value))
				{
					this.Onint_outid3Changing(value);
					this.SendPropertyChanging();
					this._int_outid3 = value;
					this.SendPropertyChanged("int_outid3");
					this.Onint_outid3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaout1", DbType="Int")]
		public System.Nullable<int> int_areaout1
		{
			get
			{
				return this._int_areaout1;
			}
			set
			{
				if ((this._int_areaout1 != value))
				{
					this.Onint_areaout1Changing(value);
					this.SendPropertyChanging();
					this._int_areaout1 = value;
					this.SendPropertyChanged("int_areaout1");
					this.Onint_areaout1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaout2", DbType="Int")]
		public System.Nullable<int> int_areaout2
		{
			get
			{
				return this._int_areaout2;
			}
			set
			{
				if ((this._int_areaout2 != value))
				{
					this.Onint_areaout2Changing(value);
					this.SendPropertyChanging();
					this._int_areaout2 = value;
					this.SendPropertyChanged("int_areaout2");
					this.Onint_areaout2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_areaout3", DbType="Int")]
		public System.Nullable<int> int_areaout3
		{
			get
			{
				return this._int_areaout3;
			}
			set
			{
				if ((this._int_areaout3 != value))
				{
					this.Onint_areaout3Changing(value);
					this.SendPropertyChanging();
					this._int_areaout3 = value;
					this.SendPropertyChanged("int_areaout3");
					this.Onint_areaout3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_outminute", DbType="Int")]
		public System.Nullable<int> int_outminute
		{
			get
			{
				return this._int_outminute;
			}
			set
			{
				if ((this._int_outminute != value))
				{
					this.Onint_outminuteChanging(value);
					this.SendPropertyChanging();
					this._int_outminute = value;
					this.SendPropertyChanged("int_outminute");
					this.Onint_outminuteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_outminute2", DbType="Int")]
		public System.Nullable<int> int_outminute2
		{
			get
			{
				return this._int_outminute2;
			}
			set
			{
				if ((this._int_outminute2 != value))
				{
					this.Onint_outminute2Changing(value);
					this.SendPropertyChanging();
					this._int_outminute2 = value;
					this.SendPropertyChanged("int_outminute2");
					this.Onint_outminute2Changed();
				}
			}
		}
		
		/// <summary>
		/// Isoutflag's setter passes through here, so toggling the bool fires these same hooks and
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch_outflag", DbType="Char(1)")]
		public System.Nullable<char> ch_outflag
		{
			get
			{
				return this._ch_outflag;
			}
			set
			{
				// With the lifted comparison, writing '1' over an existing '1' does nothing, so
				// repeated Isoutflag = true calls raise no events after the first.
				if ((this._ch_outflag != value))
				{
					this.Onch_outflagChanging(value);
					this.SendPropertyChanging();
					this._ch_outflag = value;
					this.SendPropertyChanged("ch_outflag");
					this.Onch_outflagChanged();
				}
			}
		}
		/// <summary>
		/// Raised with the shared empty-name arguments before a mapped field changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a mapped field changes, carrying that property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how the pre-change notice is sent; with no subscribers
		/// the null check makes it a no-op.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh arguments on each call so every event carries the name of the property that
		/// actually changed.
		/// </summary>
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
