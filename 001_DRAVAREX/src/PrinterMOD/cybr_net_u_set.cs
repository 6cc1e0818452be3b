/*
 * Maps rows of dbo.cybr_net_u_set, a table of named settings keyed by int_flowid. Each row holds a
 * name, a description, up to three string values and a type code.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace PrinterMOD
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_net_u_set")]
	public class cybr_net_u_set
		{
			/// <summary>
			/// Marked as the primary key and declared Int NOT NULL, so every row is identified and
			/// change-tracked by this id.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, DbType="Int NOT NULL")]
			public int int_flowid { get; set; }
			
			[global::System.Data.Linq.Mapping.ColumnAttribute()]
			public string var_name { get; set; }
			
			[global::System.Data.Linq.Mapping.ColumnAttribute()]
			public string var_desc { get; set; }
			
			[global::System.Data.Linq.Mapping.ColumnAttribute()]
			public string var_value { get; set; }
			
			[global::System.Data.Linq.Mapping.ColumnAttribute()]
			public string var_value1 { get; set; }
			
			[global::System.Data.Linq.Mapping.ColumnAttribute()]
			public string var_value2 { get; set; }
			
			/// <summary>
			/// var_type is a non-nullable char, so loading a row whose column is NULL makes LINQ to
			/// SQL throw during materialization.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute()]
			public char var_type { get; set; }
			
			public cybr_net_u_set()
			{
			}
		}
}
