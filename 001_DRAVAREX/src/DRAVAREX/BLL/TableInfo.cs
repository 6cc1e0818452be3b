/*
 * Reads and writes printer-related rows through raw SQL. TableInfo inherits all of its behaviour
 * from AccessorBase bound to cybr_bt_table and PrinterSetContext. TaskBLL runs queries through a
 * SqlDbHelper built from ClientConfig.Instance.ConnectStr and turns DataTables into model lists
 * with ModelConvertHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DRAVAREX.BLL
{
    public class TableInfo : AccessorBase<cybr_bt_table, PrinterSetContext>
    {
       
    }

    public class TaskBLL
    {
        private SqlDbHelper _dbHelper;
        public TaskBLL()
        {
            // Every TaskBLL method uses this one helper and the connection string read when the
            // object was constructed.
            _dbHelper = new SqlDbHelper(ClientConfig.Instance.ConnectStr);
        }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public void FlushTime()
        {
            // Upserts cdt_refresh_time with the database server's getdate(), so the stored time
            // comes from the server clock, not the client's.
            string sql = @"if not exists(select * from cybr_sys_parameter where vch_parameter='cdt_refresh_time')
begin
insert into cybr_sys_parameter
(vch_parameter,vch_value)
values
('cdt_refresh_time',getdate())
end
else
begin
update cybr_sys_parameter
set vch_value=getdate()
where vch_parameter='cdt_refresh_time'
end";
            _dbHelper.ExecuteNonQuery(sql);
        }

        public IList<cybr_bt_cp> GetmasterbillCpType()
        {
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable("select * from cybr_bt_cp", CommandType.Text);
            IList<cybr_bt_cp> m_master = ModelConvertHelper<cybr_bt_cp>.ConvertToModel(dt);
            return m_master; ;
        }

        public cybr_sys_parameter GetParameter(string paramno)
        {
            // A null paramno is sent as an empty string. When no row matches, null is returned;
            // otherwise only the first mapped row is returned.
            DataTable table = _dbHelper.ExecuteQueryAsDataTable("SELECT * FROM dbo.cybr_sys_parameter unlock WHERE vch_parameter = @paramno", CommandType.Text, new DbParameter[] { new SqlParameter("@paramno", paramno ?? string.Empty) });
            if (table == null || table.Rows.Count == 0)
            {
                return null;
            }

            IList<cybr_sys_parameter> m_param = ModelConvertHelper<cybr_sys_parameter>.ConvertToModel(table);
            return m_param[0];
        }

        public IList<cybr_sys_parameter> GetMultParameter(string paramno)
        {
            string[] a = paramno.Split(',');
            string param = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            int index = 0;
            foreach (string item in a)
            {
                // Builds one placeholder per comma-separated item. For example, "a,b" becomes "in
                // (@p0,@p1)" with two SqlParameters, so item values are passed as parameters and
                // never spliced into the SQL text.
                string name = "@p" + index++;
                param += name + ",";
                parameters.Add(new SqlParameter(name, item));
            }
            param = param.TrimEnd(',');
            DataTable table = _dbHelper.ExecuteQueryAsDataTable("SELECT * FROM dbo.cybr_sys_parameter unlock WHERE vch_parameter in (" + param + ")", CommandType.Text, parameters.ToArray());
            if (table == null || table.Rows.Count == 0)
            {
                return new List<cybr_sys_parameter>();
            }

            IList<cybr_sys_parameter> m_param = ModelConvertHelper<cybr_sys_parameter>.ConvertToModel(table);
            return m_param;
        }

        public int GetLastNo()
        {
            // The select runs only when int_cp_flowid exists. If the column is missing or the
            // table has no rows, the single result is null and 0 is returned; otherwise the value
            // from the row with the latest dt_operdate is returned.
            string sql = @"
if exists(select * from syscolumns where id=object_id('cybr_u_day_sumup') and name='int_cp_flowid') begin
select top 1 int_cp_flowid
 from cybr_u_day_sumup
order by dt_operdate desc
end";
            object result = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (result!=null)
            {
                return int.Parse(result.ToString());
            }
            return 0;
        }
    }
}
