/*
 * Exposes LINQ to SQL tables over one database connection, one per entity class from PrinterMOD.
 * Each constructor hands a connection (a string or an IDbConnection) and a mapping source to the
 * DataContext base. Callers build queries on the returned Table objects, and the base class turns
 * them into SQL and tracks changes to write back.
 */
namespace DRAVAREX
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using PrinterMOD;

    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name = "issrestv6")]
    public class PrinterSetContext : System.Data.Linq.DataContext {
      /// <summary>
      /// One attribute-based mapping source is shared by every context built with the first three
      /// constructors. The mapping model built from the entity classes' Table and Column attributes
      /// is therefore reused across instances.
      /// </summary>
      private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

      /// <summary>
      /// The connection string comes from the application settings, so this overload's target
      /// database changes only by editing that setting.
      /// </summary>
      public PrinterSetContext() : 
        base(global::DRAVAREX.Properties.Settings.Default.issrestv6ConnectionString, mappingSource) {
      }
      
      public PrinterSetContext(string connection) : 
        base(connection, mappingSource) {
      }
      
      public PrinterSetContext(System.Data.IDbConnection connection) : 
        base(connection, mappingSource) {
      }
      
      /// <summary>
      /// The mappingSource parameter hides the static field, so this overload and the next use the
      /// caller's mapping instead of the shared one.
      /// </summary>
      public PrinterSetContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
        base(connection, mappingSource) {
      }
      
      public PrinterSetContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
        base(connection, mappingSource) {
      }

      /// <summary>
      /// Each table property calls GetTable on every access and keeps no field of its own. An
      /// entity with a bare TableAttribute, such as cybr_bt_dish_series, maps to a table named
      /// after its class.
      /// </summary>
      public System.Data.Linq.Table<cybr_bt_dish_series> cybr_bt_dish_series
      {
        get
        {
          return this.GetTable<cybr_bt_dish_series>();
        }
      }

      public System.Data.Linq.Table<cybr_cp_project> cybr_cp_project
      {
        get
        {
          return this.GetTable<cybr_cp_project>();
        }
      }

      public System.Data.Linq.Table<cybr_cp_area> cybr_cp_area
      {
        get
        {
          return this.GetTable<cybr_cp_area>();
        }
      }

      public System.Data.Linq.Table<cybr_cp_area_detail> cybr_cp_area_detail
      {
        get
        {
          return this.GetTable<cybr_cp_area_detail>();
        }
      }

      public System.Data.Linq.Table<cybr_bt_dish_type> cybr_bt_dish_type
      {
        get
        {
          return this.GetTable<cybr_bt_dish_type>();
        }
      }

      public System.Data.Linq.Table<cybr_bt_table_area> cybr_bt_table_area
      {
        get
        {
          return this.GetTable<cybr_bt_table_area>();
        }
      }

      public System.Data.Linq.Table<cybr_bt_dish> cybr_bt_dish
      {
        get
        {
          return this.GetTable<cybr_bt_dish>();
        }
      }

      public System.Data.Linq.Table<cybr_stbr_material> cybr_stbr_material
      {
        get
        {
          return this.GetTable<cybr_stbr_material>();
        }
      }

      public System.Data.Linq.Table<cybr_stbr_material_type> cybr_stbr_material_type
      {
        get
        {
          return this.GetTable<cybr_stbr_material_type>();
        }
      }

      public System.Data.Linq.Table<cybr_stbr_material_series> cybr_stbr_material_series
      {
        get
        {
          return this.GetTable<cybr_stbr_material_series>();
        }
      }

      public System.Data.Linq.Table<cybr_cp_dish_print> cybr_cp_dish_print
      {
        get
        {
          return this.GetTable<cybr_cp_dish_print>();
        }
      }

      public System.Data.Linq.Table<cybr_bt_table_type> cybr_bt_table_type
      {
        get
        {
          return this.GetTable<cybr_bt_table_type>();
        }
      }
    }
}
