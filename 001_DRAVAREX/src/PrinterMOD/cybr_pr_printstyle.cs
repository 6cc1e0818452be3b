/*
 * Maps one row of the print-style tree path table: the ancestor node, the descendant node and the
 * length of the path between them. Unlike cybr_pr_item, it raises no change events, and no column
 * is marked as a primary key.
 */
#pragma warning disable 1591

namespace PrinterMOD
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;

    /// <summary>
    /// 打印样式树路径
    /// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="")]
	public class cybr_pr_printstyle
	{
		
		private int _ancestor;
		
		private int _descendant;
		
		private int _path_len;
		
		public cybr_pr_printstyle()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ancestor")]
		public int ancestor
		{
			get
			{
				return this._ancestor;
			}
			set
			{
				// A setter assigns only when the value differs, and no notification follows the
				// write.
				if ((this._ancestor != value))
				{
					this._ancestor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descendant")]
		public int descendant
		{
			get
			{
				return this._descendant;
			}
			set
			{
				if ((this._descendant != value))
				{
					this._descendant = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_path_len")]
		public int path_len
		{
			get
			{
				return this._path_len;
			}
			set
			{
				if ((this._path_len != value))
				{
					this._path_len = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
