/*
 * Two LINQ to SQL entity classes map the same set of columns, and each keeps its values in private
 * fields named by the Storage setting of a Column attribute. When LINQ to SQL loads a row it
 * writes those fields directly, so no change events fire. Code that sets a property instead passes
 * through a setter that acts only when the value really differs. That setter raises
 * PropertyChanging before the assignment and PropertyChanged with the property name after it. The
 * classes differ in key layout: the first uses the string pair Ft_no and Ft_de as a composite key,
 * while the second uses an int Ft_no alone.
 */
namespace PrinterMOD
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// With no Name given, LINQ to SQL maps this class to a table of the same name as the class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class cybr_pr_format_detail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One PropertyChangingEventArgs with an empty property name is created once and shared by
		/// every instance and every setter. PropertyChanging here only signals that some value is
		/// about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each private field is the Storage target of its Column attribute, so rows read from the
		/// database land here without going through the setters.
		/// </summary>
		private string _Ft_no;
		
		private string _Ft_de;
		
		/// <summary>
		/// Nullable fields match columns that allow NULL, and a database NULL comes back as a null
		/// value rather than a default number or char.
		/// </summary>
		private System.Nullable<int> _Ft_num;
		
		private System.Nullable<char> _Ft_area;
		
		private string _Ft_item;
		
		private string _Ft_item_name;
		
		private string _Ft_item_type;
		
		private string _Ft_caption;
		
		private string _Ft_data_type;
		
		private string _Ft_data_fr;
		
		private System.Nullable<int> _Ft_font_type;
		
		private System.Nullable<int> _Ft_row_spacing;
		
		private string _Ft_alignment;
		
		private System.Nullable<int> _Ft_itemwidth;
		
		private string _Ft_overflag;
		
		private System.Nullable<char> _Ft_newline;
		
		private string _Ft_remark;
		
		private System.Nullable<int> _Ft_nsum;
		
		private System.Nullable<int> _Ft_font_color;
		
		private string _ft_note;
		
		private System.Nullable<int> _ft_max;
		
		/// <summary>
		/// This is the only non-nullable value-type field in the class, so until it is set or
		/// loaded it holds '\0', not null.
		/// </summary>
		private char _ft_linetype;
		
		/// <summary>
		/// The constructor does nothing, so a new instance starts with null strings, null nullables
		/// and '\0' for ft_linetype. Any NOT NULL column must be filled before the row is
		/// submitted.
		/// </summary>
		public cybr_pr_format_detail()
		{
		}
		
		/// <summary>
		/// Ft_no and Ft_de are both flagged IsPrimaryKey, so together they form a composite key. An
		/// Ft_no longer than four characters would be refused by the VarChar(4) column when
		/// submitted, since the setter checks no length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_no", DbType="VarChar(4) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ft_no
		{
			get
			{
				return this._Ft_no;
			}
			set
			{
				// String != compares contents ordinally, so assigning an equal string held in a
				// different instance raises no events. Changing "A" to "a" does count as a change.
				if ((this._Ft_no != value))
				{
					// PropertyChanging must fire before the field is written so that a change
					// tracker can capture the old value. Swapping these two steps would let it see
					// only the new one.
					this.SendPropertyChanging();
					this._Ft_no = value;
					// The name passed here must match the property name exactly, or listeners
					// bound by name will miss the update.
					this.SendPropertyChanged("Ft_no");
				}
			}
		}
		
		/// <summary>
		/// Ft_de is the second half of the composite key, so two rows may share an Ft_no as long as
		/// their Ft_de values differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_de", DbType="VarChar(12) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ft_de
		{
			get
			{
				return this._Ft_de;
			}
			set
			{
				if ((this._Ft_de != value))
				{
					this.SendPropertyChanging();
					this._Ft_de = value;
					this.SendPropertyChanged("Ft_de");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_num", DbType="Int")]
		public System.Nullable<int> Ft_num
		{
			get
			{
				return this._Ft_num;
			}
			set
			{
				// The lifted != on int? treats two nulls as equal and null against a number as
				// different. Null to null raises nothing, while null to 5 or 5 to null raises both
				// events.
				if ((this._Ft_num != value))
				{
					this.SendPropertyChanging();
					this._Ft_num = value;
					this.SendPropertyChanged("Ft_num");
				}
			}
		}
		
		/// <summary>
		/// Char(1) maps to a nullable char, so the column holds at most one character or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_area", DbType="Char(1)")]
		public System.Nullable<char> Ft_area
		{
			get
			{
				return this._Ft_area;
			}
			set
			{
				// The comparison is the same lifted check as for int?: null and 'A' differ, and
				// 'A' and 'A' do not.
				if ((this._Ft_area != value))
				{
					this.SendPropertyChanging();
					this._Ft_area = value;
					this.SendPropertyChanged("Ft_area");
				}
			}
		}
		
		/// <summary>
		/// Like the other optional string columns, the setter accepts null or any length, and only
		/// the VarChar(30) column limit applies on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_item", DbType="VarChar(30)")]
		public string Ft_item
		{
			get
			{
				return this._Ft_item;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_caption", DbType="VarChar(64)")]
		public string Ft_caption
		{
			get
			{
				return this._Ft_caption;
			}
			set
			{
				if ((this._Ft_caption != value))
				{
					this.SendPropertyChanging();
					this._Ft_caption = value;
					this.SendPropertyChanged("Ft_caption");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_font_type", DbType="Int")]
		public System.Nullable<int> Ft_font_type
		{
			get
			{
				return this._Ft_font_type;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_newline", DbType="Char(1)")]
		public System.Nullable<char> Ft_newline
		{
			get
			{
				return this._Ft_newline;
			}
			set
			{
				if ((this._Ft_newline != value))
				{
					this.SendPropertyChanging();
					this._Ft_newline = value;
					this.SendPropertyChanged("Ft_newline");
				}
			}
		}
		
		/// <summary>
		/// This is the widest string column in the class at 255 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_remark", DbType="VarChar(255)")]
		public string Ft_remark
		{
			get
			{
				return this._Ft_remark;
			}
			set
			{
				if ((this._Ft_remark != value))
				{
					this.SendPropertyChanging();
					this._Ft_remark = value;
					this.SendPropertyChanged("Ft_remark");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_nsum", DbType="Int")]
		public System.Nullable<int> Ft_nsum
		{
			get
			{
				return this._Ft_nsum;
			}
			set
			{
				if ((this._Ft_nsum != value))
				{
					this.SendPropertyChanging();
					this._Ft_nsum = value;
					this.SendPropertyChanged("Ft_nsum");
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
		/// ft_note is declared NOT NULL with CanBeNull=false, yet the setter still accepts null.
		/// The constraint is left to the mapping and the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_note", DbType="VarChar(7) NOT NULL", CanBeNull=false)]
		public string ft_note
		{
			get
			{
				return this._ft_note;
			}
			set
			{
				if ((this._ft_note != value))
				{
					this.SendPropertyChanging();
					this._ft_note = value;
					this.SendPropertyChanged("ft_note");
				}
			}
		}
		
		/// <summary>
		/// ft_max follows the lower-case naming of ft_note and ft_linetype. The mapping is tied to
		/// the Storage string "_ft_max", so renaming the field would also require changing that
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_max", DbType="Int")]
		public System.Nullable<int> ft_max
		{
			get
			{
				return this._ft_max;
			}
			set
			{
				if ((this._ft_max != value))
				{
					this.SendPropertyChanging();
					this._ft_max = value;
					this.SendPropertyChanged("ft_max");
				}
			}
		}
		
		/// <summary>
		/// Because the property type is char rather than char?, a database NULL cannot be
		/// represented here, which matches the NOT NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_linetype", DbType="Char(1) NOT NULL")]
		public char ft_linetype
		{
			get
			{
				return this._ft_linetype;
			}
			set
			{
				// This is a plain char comparison, so setting the same character again is a no-op.
				if ((this._ft_linetype != value))
				{
					this.SendPropertyChanging();
					this._ft_linetype = value;
					this.SendPropertyChanged("ft_linetype");
				}
			}
		}
		
		/// <summary>
		/// Subscribers to PropertyChanging receive the shared empty-name args, so they cannot tell
		/// which property is about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null check skips raising the event when nobody has subscribed. Being virtual, a
		/// subclass can override this, which would also bypass the notification for every setter.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is created for each change and carries the property name
		/// passed by the setter.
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
	/// This class maps the same columns as the one above, but its Ft_no is an int and is the only
	/// key column. Its TableAttribute carries an explicit empty Name.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="")]
	public class cybr_pr_format_detail_default : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This shared args instance is separate from the one in the first class but serves the
		/// same purpose for these setters.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// As an int, Ft_no here starts at 0 rather than null, so a new instance already has a key
		/// value of 0 until it is set.
		/// </summary>
		private int _Ft_no;
		
		private string _Ft_de;
		
		private System.Nullable<int> _Ft_num;
		
		private System.Nullable<char> _Ft_area;
		
		private string _Ft_item;
		
		private string _Ft_item_name;
		
		private string _Ft_item_type;
		
		private string _Ft_caption;
		
		private string _Ft_data_type;
		
		private string _Ft_data_fr;
		
		private System.Nullable<int> _Ft_font_type;
		
		private System.Nullable<int> _Ft_row_spacing;
		
		private string _Ft_alignment;
		
		private System.Nullable<int> _Ft_itemwidth;
		
		private string _Ft_overflag;
		
		private System.Nullable<char> _Ft_newline;
		
		private string _Ft_remark;
		
		private System.Nullable<int> _Ft_nsum;
		
		private System.Nullable<int> _Ft_font_color;
		
		private string _ft_note;
		
		private System.Nullable<int> _ft_max;
		
		private char _ft_linetype;
		
		/// <summary>
		/// Like the first class, the constructor leaves every field at its default: null strings
		/// and nullables, 0 for Ft_no and '\0' for ft_linetype.
		/// </summary>
		public cybr_pr_format_detail_default()
		{
		}
		
		/// <summary>
		/// No DbType is given, so the column type is taken from the CLR int. IsPrimaryKey sits on
		/// this property alone, making it the only key for this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_no", IsPrimaryKey=true)]
		public int Ft_no
		{
			get
			{
				return this._Ft_no;
			}
			set
			{
				// The int comparison means setting Ft_no to its current value, such as 0 again on
				// a new instance, raises no events.
				if ((this._Ft_no != value))
				{
					this.SendPropertyChanging();
					this._Ft_no = value;
					this.SendPropertyChanged("Ft_no");
				}
			}
		}
		
		/// <summary>
		/// Here Ft_de keeps its NOT NULL VarChar(12) mapping but is not part of the key, so rows
		/// with the same Ft_de can coexist if their Ft_no differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_de", DbType="VarChar(12) NOT NULL", CanBeNull=false)]
		public string Ft_de
		{
			get
			{
				return this._Ft_de;
			}
			set
			{
				if ((this._Ft_de != value))
				{
					this.SendPropertyChanging();
					this._Ft_de = value;
					this.SendPropertyChanged("Ft_de");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_num", DbType="Int")]
		public System.Nullable<int> Ft_num
		{
			get
			{
				return this._Ft_num;
			}
			set
			{
				// Same lifted int? comparison as elsewhere: only a move between null and a number,
				// or between two different numbers, counts as a change.
				if ((this._Ft_num != value))
				{
					this.SendPropertyChanging();
					this._Ft_num = value;
					this.SendPropertyChanged("Ft_num");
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
				if ((this._Ft_area != value))
				{
					this.SendPropertyChanging();
					this._Ft_area = value;
					this.SendPropertyChanged("Ft_area");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_item", DbType="VarChar(30)")]
		public string Ft_item
		{
			get
			{
				return this._Ft_item;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_caption", DbType="VarChar(64)")]
		public string Ft_caption
		{
			get
			{
				return this._Ft_caption;
			}
			set
			{
				if ((this._Ft_caption != value))
				{
					this.SendPropertyChanging();
					this._Ft_caption = value;
					this.SendPropertyChanged("Ft_caption");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_font_type", DbType="Int")]
		public System.Nullable<int> Ft_font_type
		{
			get
			{
				return this._Ft_font_type;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_newline", DbType="Char(1)")]
		public System.Nullable<char> Ft_newline
		{
			get
			{
				return this._Ft_newline;
			}
			set
			{
				if ((this._Ft_newline != value))
				{
					this.SendPropertyChanging();
					this._Ft_newline = value;
					this.SendPropertyChanged("Ft_newline");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_remark", DbType="VarChar(255)")]
		public string Ft_remark
		{
			get
			{
				return this._Ft_remark;
			}
			set
			{
				if ((this._Ft_remark != value))
				{
					this.SendPropertyChanging();
					this._Ft_remark = value;
					this.SendPropertyChanged("Ft_remark");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ft_nsum", DbType="Int")]
		public System.Nullable<int> Ft_nsum
		{
			get
			{
				return this._Ft_nsum;
			}
			set
			{
				if ((this._Ft_nsum != value))
				{
					this.SendPropertyChanging();
					this._Ft_nsum = value;
					this.SendPropertyChanged("Ft_nsum");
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
		/// As in the first class, ft_note is declared NOT NULL while the setter still accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_note", DbType="VarChar(7) NOT NULL", CanBeNull=false)]
		public string ft_note
		{
			get
			{
				return this._ft_note;
			}
			set
			{
				if ((this._ft_note != value))
				{
					this.SendPropertyChanging();
					this._ft_note = value;
					this.SendPropertyChanged("ft_note");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_max", DbType="Int")]
		public System.Nullable<int> ft_max
		{
			get
			{
				return this._ft_max;
			}
			set
			{
				if ((this._ft_max != value))
				{
					this.SendPropertyChanging();
					this._ft_max = value;
					this.SendPropertyChanged("ft_max");
				}
			}
		}
		
		/// <summary>
		/// ft_linetype again uses a non-nullable char for a NOT NULL Char(1) column, starting at
		/// '\0' on a new instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ft_linetype", DbType="Char(1) NOT NULL")]
		public char ft_linetype
		{
			get
			{
				return this._ft_linetype;
			}
			set
			{
				if ((this._ft_linetype != value))
				{
					this.SendPropertyChanging();
					this._ft_linetype = value;
					this.SendPropertyChanged("ft_linetype");
				}
			}
		}
		
		/// <summary>
		/// Both events follow the same contract as in the first class: the changing event comes
		/// with empty-name args, and the changed event names the property.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This raises the shared empty-name args when there is a subscriber and does nothing
		/// otherwise. Because it is virtual, an override changes the behaviour of every setter in
		/// this class.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// This builds a fresh PropertyChangedEventArgs from the name the setter passes, so a
		/// mistyped name in a setter reaches listeners unchanged.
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
