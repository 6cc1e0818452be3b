/*
 * Maps rows of dbo.cybr_cp_table_print, keyed by table number, with three nullable ids. It also
 * carries unmapped name and print-flag properties that calling code must fill in itself.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace PrinterMOD
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cybr_cp_table_print")]
    public class cybr_cp_table_print
    {
        /// <summary>
        /// The primary key lets the DataContext track a loaded row and find it again for updates
        /// and deletes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey = true)]
        public string ch_tableno { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int? int_id { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int? int_id2 { get; set; }
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int? int_id3 { get; set; }

        /// <summary>
        /// These properties have no Column attribute, so LINQ to SQL neither loads nor saves them;
        /// after a load they stay null, or false for isprint.
        /// </summary>
        public string ch_tablenname { get; set; }
        public string int_idname { get; set; }
        public string int_id2name { get; set; }
        public string int_id3name { get; set; }
        public bool isprint { get; set; }
    }
}
