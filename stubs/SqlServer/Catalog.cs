// Stands in for SQL Server: its catalog as the program reads it (syscolumns, sysobjects, systypes,
// sp_columns) made from MariaDB's information_schema, and dbo.f_wm_den, the take-out check
// decoder of the real server, which here decodes nothing and returns NULL.
using System.Collections.Generic;
using MySqlConnector;

namespace SqlServerStandIn
{
    static class Catalog
    {
        /// <summary>Creates the catalog views and functions in a database once per run.</summary>
        public static void Ensure(MySqlConnection db, string database, HashSet<string> done)
        {
            lock (done)
            {
                if (done.Contains(database)) return;
                string schema = "'" + database.Replace("'", "''") + "'";
                string[] sql =
                {
                    "CREATE OR REPLACE VIEW syscolumns AS SELECT TABLE_NAME AS id, COLUMN_NAME AS name, ORDINAL_POSITION AS colorder, " +
                    "DATA_TYPE AS xusertype, DATA_TYPE AS xtype, CHARACTER_MAXIMUM_LENGTH AS length, " +
                    "CASE IS_NULLABLE WHEN 'YES' THEN 1 ELSE 0 END AS isnullable FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = " + schema,
                    "CREATE OR REPLACE VIEW sysobjects AS SELECT TABLE_NAME AS id, TABLE_NAME AS name, " +
                    "CASE TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS type, CASE TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS xtype " +
                    "FROM information_schema.TABLES WHERE TABLE_SCHEMA = " + schema +
                    " UNION ALL SELECT ROUTINE_NAME, ROUTINE_NAME, 'FN', 'FN' FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = " + schema,
                    "CREATE OR REPLACE VIEW systypes AS SELECT DISTINCT DATA_TYPE AS name, DATA_TYPE AS xusertype, DATA_TYPE AS xtype FROM information_schema.COLUMNS",
                    "DROP FUNCTION IF EXISTS f_wm_den",
                    "CREATE FUNCTION f_wm_den(chk VARCHAR(100)) RETURNS VARCHAR(100) DETERMINISTIC RETURN NULL",
                };
                foreach (string s in sql)
                    using (MySqlCommand cmd = new MySqlCommand(s, db)) cmd.ExecuteNonQuery();
                done.Add(database);
            }
        }

        /// <summary>sp_columns @table_name: one row per column; TYPE_NAME ends in " identity" for identity columns.</summary>
        public const string SpColumns =
            "SELECT TABLE_SCHEMA AS TABLE_QUALIFIER, 'dbo' AS TABLE_OWNER, TABLE_NAME, COLUMN_NAME, " +
            "CASE DATA_TYPE WHEN 'char' THEN 1 WHEN 'varchar' THEN 12 WHEN 'int' THEN 4 WHEN 'smallint' THEN 5 WHEN 'tinyint' THEN -6 " +
            "WHEN 'bigint' THEN -5 WHEN 'decimal' THEN 3 WHEN 'datetime' THEN 11 WHEN 'double' THEN 8 WHEN 'float' THEN 7 ELSE -1 END AS DATA_TYPE, " +
            "CONCAT(DATA_TYPE, CASE WHEN EXTRA LIKE '%auto_increment%' THEN ' identity' ELSE '' END) AS TYPE_NAME, " +
            "COALESCE(NUMERIC_PRECISION, CHARACTER_MAXIMUM_LENGTH) AS `PRECISION`, COALESCE(CHARACTER_OCTET_LENGTH, NUMERIC_PRECISION) AS LENGTH, " +
            "NUMERIC_SCALE AS SCALE, 10 AS RADIX, CASE IS_NULLABLE WHEN 'YES' THEN 1 ELSE 0 END AS NULLABLE, COLUMN_COMMENT AS REMARKS, " +
            "COLUMN_DEFAULT AS COLUMN_DEF, ORDINAL_POSITION, IS_NULLABLE " +
            "FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table_name ORDER BY ORDINAL_POSITION";
    }
}
