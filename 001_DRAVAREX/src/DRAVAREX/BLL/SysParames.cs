/*
 * Reads and writes system values. FlushTime stamps the current database time into the
 * cdt_refresh_time parameter, and GetLastNo reads the latest flow id from the daily sum-up table.
 */
using System.Collections.Generic;
using System.Linq;
using CalleZa.Linq.LinqSample;
using PrinterMOD;

namespace DRAVAREX.BLL
{
    /// <summary>
    /// 系统自定义属性
    /// </summary>
    public class SysParames : AccessorBase<cybr_sys_parameter,PrinterSetContext>
    {
        /// <summary>
        /// 刷新时间用
        /// </summary>
        public void FlushTime()
        {
            // Inserts the parameter on first use and updates it afterwards, so the call works
            // whether or not the row exists yet.
            string cmd = @"if not exists(select * from cybr_sys_parameter where vch_parameter='cdt_refresh_time')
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
            SqlDbHelper newDbHelper = new SqlDbHelper(ClientConfig.Instance.ConnectStr);
            newDbHelper.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 获取当前最大flowID
        /// </summary>
        /// <returns></returns>
        public int GetLastNo()
        {
            using (PrinterSetContext newDb = new PrinterSetContext())
            {
                // The column check makes a database without int_cp_flowid return no row instead of
                // an error.
                string cmd = @"
if exists(select * from syscolumns where id=object_id('cybr_u_day_sumup') and name='int_cp_flowid') begin
select top 1 int_cp_flowid
 from cybr_u_day_sumup
order by dt_operdate desc
end";
                List<int?> result = newDb.ExecuteQuery<int?>(cmd,0).ToList();
                // An empty result and a null flow id both give 0.
                if (result.Count > 0)
                {
                    return result[0] ?? 0;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
