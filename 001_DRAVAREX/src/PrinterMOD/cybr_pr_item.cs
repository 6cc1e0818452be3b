/*
 * Holds one print label item as a LINQ to SQL entity, keyed by Ft_item. Each column is backed by a
 * private field, and each setter raises PropertyChanging and PropertyChanged around the write.
 * This lets a DataContext or a bound UI track edits. Nullable fields map to columns that allow
 * NULL. Because the table attribute gives no name, the mapped table name defaults to the class
 * name.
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

    /// <summary>
    /// 标签项定义		
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute()]
	public class cybr_pr_item : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Backing field for the only column marked IsPrimaryKey and CanBeNull=false, so this value
		/// alone identifies the row.
		/// </summary>
		private string _Ft_item;
		
		private string _Ft_item_name;
		
		private string _Ft_item_type;
		
		/// <summary>
		/// Single-character flags use Nullable&lt;char&gt; so they can hold a Char(1) column that
		/// may be NULL.
		/// </summary>
		private System.Nullable<char> _Ft_area;
		
		private string _Ft_data_type;
		
		private string _Ft_data_fr;
		
		private string _Ft_alignment;
		
		private System.Nullable<int> _Ft_font_type;
		
		private System.Nullable<int> _Ft_row_spacing;
		
		private System.Nullable<int> _Ft_itemwidth;
		
		private string _Ft_overflag;
		
		private System.Nullable<char> _Ft_enabled;
		
		private System.Nullable<int> _Ft_font_color;

        private System.Nullable<char> _ft_type;

        public cybr_pr_item()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_item", DbType="VarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ft_item
		{
			get
			{
				return this._Ft_item;
			}
			set
			{
				// Each setter follows one pattern: compare, raise PropertyChanging, assign, then
				// raise PropertyChanged with the property name. An equal value raises neither
				// event, and strings compare by value, so assigning an equal string does nothing.
				if ((this._Ft_item != value))
				{
					this.SendPropertyChanging();
					this._Ft_item = value;
					this.SendPropertyChanged("Ft_item");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_item_name", DbType="VarChar(30)")]
		public string Ft_item_name
		{
			get
			{
				return this._Ft_item_name;
			}
			set
			{
				if ((this._Ft_item_name != value))
				{
					this.SendPropertyChanging();
					this._Ft_item_name = value;
					this.SendPropertyChanged("Ft_item_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_item_type", DbType="VarChar(24)")]
		public string Ft_item_type
		{
			get
			{
				return this._Ft_item_type;
			}
			set
			{
				if ((this._Ft_item_type != value))
				{
					this.SendPropertyChanging();
					this._Ft_item_type = value;
					this.SendPropertyChanged("Ft_item_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_area", DbType="Char(1)")]
		public System.Nullable<char> Ft_area
		{
			get
			{
				return this._Ft_area;
			}
			set
			{
				// For nullable char, the lifted != treats null and null as equal but null and a
				// value as different, so clearing a flag that is already null raises nothing.
				if ((this._Ft_area != value))
				{
					this.SendPropertyChanging();
					this._Ft_area = value;
					this.SendPropertyChanged("Ft_area");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_data_type", DbType="VarChar(24)")]
		public string Ft_data_type
		{
			get
			{
				return this._Ft_data_type;
			}
			set
			{
				if ((this._Ft_data_type != value))
				{
					this.SendPropertyChanging();
					this._Ft_data_type = value;
					this.SendPropertyChanged("Ft_data_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_data_fr", DbType="VarChar(24)")]
		public string Ft_data_fr
		{
			get
			{
				return this._Ft_data_fr;
			}
			set
			{
				if ((this._Ft_data_fr != value))
				{
					this.SendPropertyChanging();
					this._Ft_data_fr = value;
					this.SendPropertyChanged("Ft_data_fr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_alignment", DbType="VarChar(12)")]
		public string Ft_alignment
		{
			get
			{
				return this._Ft_alignment;
			}
			set
			{
				if ((this._Ft_alignment != value))
				{
					this.SendPropertyChanging();
					this._Ft_alignment = value;
					this.SendPropertyChanged("Ft_alignment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_font_type", DbType="Int")]
		public System.Nullable<int> Ft_font_type
		{
			get
			{
				return this._Ft_font_type;
			}
			set
			{
				// Nullable<int> uses the same rule: setting null over 5 raises both events, while
				// setting 5 over 5 raises none.
				if ((this._Ft_font_type != value))
				{
					this.SendPropertyChanging();
					this._Ft_font_type = value;
					this.SendPropertyChanged("Ft_font_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_row_spacing", DbType="Int")]
		public System.Nullable<int> Ft_row_spacing
		{
			get
			{
				return this._Ft_row_spacing;
			}
			set
			{
				if ((this._Ft_row_spacing != value))
				{
					this.SendPropertyChanging();
					this._Ft_row_spacing = value;
					this.SendPropertyChanged("Ft_row_spacing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_itemwidth", DbType="Int")]
		public System.Nullable<int> Ft_itemwidth
		{
			get
			{
				return this._Ft_itemwidth;
			}
			set
			{
				if ((this._Ft_itemwidth != value))
				{
					this.SendPropertyChanging();
					this._Ft_itemwidth = value;
					this.SendPropertyChanged("Ft_itemwidth");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_overflag", DbType="VarChar(12)")]
		public string Ft_overflag
		{
			get
			{
				return this._Ft_overflag;
			}
			set
			{
				if ((this._Ft_overflag != value))
				{
					this.SendPropertyChanging();
					this._Ft_overflag = value;
					this.SendPropertyChanged("Ft_overflag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_enabled", DbType="Char(1)")]
		public System.Nullable<char> Ft_enabled
		{
			get
			{
				return this._Ft_enabled;
			}
			set
			{
				if ((this._Ft_enabled != value))
				{
					this.SendPropertyChanging();
					this._Ft_enabled = value;
					this.SendPropertyChanged("Ft_enabled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_font_color", DbType="Int")]
		public System.Nullable<int> Ft_font_color
		{
			get
			{
				return this._Ft_font_color;
			}
			set
			{
				if ((this._Ft_font_color != value))
				{
					this.SendPropertyChanging();
					this._Ft_font_color = value;
					this.SendPropertyChanged("Ft_font_color");
				}
			}
		}

        /// <summary>
        /// 项目类型,0:正常项目,1:行控制,2:头尾控制
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_type", DbType="Char(1)")]
        public System.Nullable<char> ft_type
        {
            get
            {
                return this._ft_type;
            }
            set
            {
                // This property raises its name in lower case, "ft_type", so listeners that match
                // on property names must use that spelling.
                if ((this._ft_type != value))
                {
                    this.SendPropertyChanging();
                    this._ft_type = value;
                    this.SendPropertyChanged("ft_type");
                }
            }
        }
        /// <summary>
        /// One shared args object with an empty name is passed to every PropertyChanging call, so
        /// that event never says which property is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		
		/// <summary>
		/// Called before the field is written, so a listener such as a LINQ to SQL DataContext can
		/// record the entity as changed while it still holds the old value. Nothing is raised when
		/// no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created on each call and carries the name of the property that just
		/// changed.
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
