/*
 * Exposes five printer-format tables from the issrestv5 database as LINQ to SQL Table properties
 * on one DataContext. Each table is mapped from the attributes on its PrinterMOD entity class. The
 * constructors differ only in where the connection comes from: the application setting, a
 * connection string, or an IDbConnection, optionally with a caller-supplied mapping source.
 */
#pragma warning disable 1591

namespace DRAVAREX {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="issrestv5")]
	public class SheetSetDataContext : System.Data.Linq.DataContext {

		/// <summary>
		/// Shared by the first three constructors, so table and column mapping is read from the
		/// attributes on the entity classes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Takes its connection string from the issrestv5ConnectionString application setting.
		/// </summary>
		public SheetSetDataContext() : base(global::DRAVAREX.Properties.Settings.Default.issrestv5ConnectionString, mappingSource) {
		}

		public SheetSetDataContext(string connection) : base(connection, mappingSource) {
		}
		
  		public SheetSetDataContext(System.Data.IDbConnection connection) : base(connection, mappingSource) {
		}
		
		/// <summary>
		/// Overloads taking a mappingSource skip the shared static one, so a caller can supply,
		/// say, an XmlMappingSource instead.
		/// </summary>
		public SheetSetDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : base(connection, mappingSource) {
		}
		
		public SheetSetDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : base(connection, mappingSource) {
		}
		
		/// <summary>
		/// GetTable queries nothing by itself: SQL runs only when a query over the returned table
		/// is enumerated, and pending inserts or edits are written only by SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<PrinterMOD.cybr_pr_format> cybr_pr_format {
			get {
				return this.GetTable<PrinterMOD.cybr_pr_format>();
			}
		}
		
		public System.Data.Linq.Table<PrinterMOD.cybr_pr_format_detail> cybr_pr_format_detail {
			get {
				return this.GetTable<PrinterMOD.cybr_pr_format_detail>();
			}
		}
		
		public System.Data.Linq.Table<PrinterMOD.cybr_pr_format_detail_default> cybr_pr_format_detail_default {
			get {
				return this.GetTable<PrinterMOD.cybr_pr_format_detail_default>();
			}
		}
		
		public System.Data.Linq.Table<PrinterMOD.cybr_pr_item> cybr_pr_item {
			get {
				return this.GetTable<PrinterMOD.cybr_pr_item>();
			}
		}
		
		public System.Data.Linq.Table<PrinterMOD.cybr_pr_printstyle> cybr_pr_printstyle {
			get {
				return this.GetTable<PrinterMOD.cybr_pr_printstyle>();
			}
		}
	}
}
#pragma warning restore 1591
