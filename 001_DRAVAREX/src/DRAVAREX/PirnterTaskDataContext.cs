/*
 * A LINQ to SQL DataContext that exposes typed tables for the PrinterMOD entity classes. Each
 * table property calls GetTable<T>(), and queries built on it are translated to SQL when they are
 * enumerated. The static AttributeMappingSource reads the Table and Column attributes on those
 * classes to build the mapping. The constructors pass either a connection string or an open
 * IDbConnection to the base class, together with the shared mapping source or one supplied by the
 * caller.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using PrinterMOD;

namespace DRAVAREX
{
	/// <summary>
	/// Puts a database name into the mapping metadata that AttributeMappingSource reads from this
	/// class.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="issfoodv6")]
	public class PirnterTaskDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One static mapping source is shared by every instance, so the attribute metadata is read
		/// once rather than for each new context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// GetTable returns the context's table for the entity type, so repeated reads of the
		/// property refer to the same change-tracked table.
		/// </summary>
		public System.Data.Linq.Table<PrinterMOD.cybr_net_u_pay_detail> cybr_net_u_pay_details
		{
			get
			{
				return this.GetTable<PrinterMOD.cybr_net_u_pay_detail>();
			}
		}

		public System.Data.Linq.Table<PrinterMOD.cybr_net_u_orderdish_memo> cybr_net_u_orderdish_memos
		{
			get
			{
				return this.GetTable<PrinterMOD.cybr_net_u_orderdish_memo>();
			}
		}

		public System.Data.Linq.Table<PrinterMOD.cybr_net_u_orderdish> cybr_net_u_orderdishs
		{
			get
			{
				return this.GetTable<PrinterMOD.cybr_net_u_orderdish>();
			}
		}

		public System.Data.Linq.Table<PrinterMOD.cybr_net_u_master> cybr_net_u_masters
		{
			get
			{
				return this.GetTable<PrinterMOD.cybr_net_u_master>();
			}
		}

		public System.Data.Linq.Table<PrinterMOD.cybr_net_u_set> cybr_net_u_sets
		{
			get
			{
				return this.GetTable<PrinterMOD.cybr_net_u_set>();
			}
		}

		public System.Data.Linq.Table<PrinterMOD.cybr_cp_table_print> cybr_cp_table_prints
		{
			get
			{
				return this.GetTable<PrinterMOD.cybr_cp_table_print>();
			}
		}
		/// <summary>
		/// The parameterless constructor takes its connection string from the application settings,
		/// so that setting must hold a valid value before any query runs.
		/// </summary>
		public PirnterTaskDataContext()
            : base(global::DRAVAREX.Properties.Settings.Default.issrestv6ConnectionString, mappingSource)
		{
		}
		public PirnterTaskDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public PirnterTaskDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The mappingSource parameter hides the static field, so this overload and the next one
		/// use the caller's mapping instead of the shared one.
		/// </summary>
		public PirnterTaskDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public PirnterTaskDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

        /// <summary>
        /// The tables from here on are exposed through singular property names, but they work the
        /// same way as the plural ones above.
        /// </summary>
        public System.Data.Linq.Table<PrinterMOD.cybr_sys_parameter> cybr_sys_parameter
        {
            get
            {
                return this.GetTable<PrinterMOD.cybr_sys_parameter>();
            }
        }

        public System.Data.Linq.Table<PrinterMOD.cybr_bt_table> cybr_bt_table
        {
            get
            {
                return this.GetTable<PrinterMOD.cybr_bt_table>();
            }
        }

        public System.Data.Linq.Table<PrinterMOD.cybr_u_cp> cybr_u_cp
        {
            get
            {
                return this.GetTable<PrinterMOD.cybr_u_cp>();
            }
        }

        public System.Data.Linq.Table<PrinterMOD.cybr_u_cp_detail> cybr_u_cp_detail
        {
            get
            {
                return this.GetTable<PrinterMOD.cybr_u_cp_detail>();
            }
        }

        public System.Data.Linq.Table<PrinterMOD.cybr_bt_cp> cybr_bt_cp
        {
            get
            {
                return this.GetTable<PrinterMOD.cybr_bt_cp>();
            }
        }

        public System.Data.Linq.Table<PrinterMOD.cybr_cp_orderdish_memo> cybr_cp_orderdish_memo
        {
            get
            {
                return this.GetTable<PrinterMOD.cybr_cp_orderdish_memo>();
            }
        }

        public System.Data.Linq.Table<PrinterMOD.v_u_togo> v_u_togo
        {
            get
            {
                return this.GetTable<PrinterMOD.v_u_togo>();
            }
        }
    }
}
