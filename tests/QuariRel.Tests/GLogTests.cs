/*
 * Writes two marked lines through GLog.WLog and checks that they land in order in
 * WxLog/WxLog<yyyyMMdd>.txt beside the GLog assembly, each line starting with today's date.
 */
using System;
using System.IO;
using DalreVo;
using Xunit;

namespace QuariRel.Tests
{
    // Every payment job writes its trace through GLog into the day's file beside the program.
    public class GLogTests
    {
        [Fact]
        public void AppendsTimestampedLinesToTheDaysFile()
        {
            string dir = Path.GetDirectoryName(typeof(GLog).Assembly.Location);
            string file = Path.Combine(dir, "WxLog", "WxLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt");
            // A fresh mark tells this run's lines apart from earlier ones in the same day's file.
            string mark = Guid.NewGuid().ToString("N");
            GLog.WLog("first " + mark);
            GLog.WLog("second " + mark);
            string[] lines = File.ReadAllLines(file);
            Assert.Contains(lines, l => l.EndsWith(" first " + mark) && l.StartsWith(DateTime.Today.ToString("yyyy-MM-dd")));
            Assert.True(Array.FindIndex(lines, l => l.EndsWith("first " + mark)) < Array.FindIndex(lines, l => l.EndsWith("second " + mark)));
        }
    }
}
