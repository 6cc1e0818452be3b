/*
 * Keeps, per trimmed key, the time it was first requested, in one static dictionary shared by all
 * threads under a single lock. GetListTime returns that stored time and records the current time
 * on first use. RemoveListTime forgets it, so the next request starts again.
 */
using System;
using System.Collections.Generic;

namespace DRAVAREX.Common
{
    /// <summary>
    /// 延迟生成备份餐单
    /// </summary>
    public class DelayBuildBaksolu
    {
        private static object listTimeDicLockFlag = new object();
        /// <summary>
        /// 【桌台：精确到分钟时间】
        /// </summary>
        private static Dictionary<string, DateTime> listTimeDic = new Dictionary<string, DateTime>();

        /// <summary>
        /// 获取当前锁定时间
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static DateTime GetListTime(string key)
        {
            DateTime tempTime = DateTime.Now;
            try
            {
                // A null or blank key returns the current time without storing anything; the key
                // is trimmed, so "A1 " and "A1" share one entry.
                if (key != null && !string.IsNullOrEmpty(key = key.Trim()))
                {
                    lock (listTimeDicLockFlag)
                    {
                        if (!listTimeDic.TryGetValue(key, out tempTime))
                        {
                            // The stored value is the full DateTime.Now, not rounded to the
                            // minute.
                            tempTime = DateTime.Now;
                            listTimeDic.Add(key, tempTime);
                        }
                    }

                }
            }
            catch (Exception e)
            {

            }
            // Any exception is swallowed, so the caller always receives a time.
            return tempTime;
        }

        /// <summary>
        /// 清除锁定时间
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static void RemoveListTime(string key)
        {
            try
            {
                if (key != null && !string.IsNullOrEmpty(key = key.Trim()))
                {
                    lock (listTimeDicLockFlag)
                    {
                        if (listTimeDic.ContainsKey(key))
                        {
                            listTimeDic.Remove(key);
                        }
                    }

                }
            }
            catch (Exception e)
            {

            }
        }
    }


}
