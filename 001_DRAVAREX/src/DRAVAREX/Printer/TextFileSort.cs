using System;
using System.IO;
using System.Collections;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// 排序文件根据时间 
    /// </summary>
    public class TextFileSort : IComparer
    {
        /// <summary>
        /// Orders files by the third '_' segment read as an integer. A non-numeric segment counts
        /// as 0. Equal numbers return 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            FileInfo fileInfoX = x as FileInfo;
            FileInfo fileInfoY = y as FileInfo;
            if (fileInfoX == null || fileInfoY == null)
            {
                return 0;
            }
            try
            {
                int getx = 0,gety = 0;
                int.TryParse(fileInfoX.Name.Split(new char[] { '_' })[2], out getx);
                int.TryParse(fileInfoY.Name.Split(new char[] { '_' })[2], out gety);
                return getx < gety ? -1 : getx > gety ? 1 : 0;
            }
            catch(Exception)
            {
                
            }
            // Reached only when the name has fewer than three segments; those files are ordered by
            // creation time.
            return DateTime.Compare(fileInfoX.CreationTime, fileInfoY.CreationTime);
        }
    }
}
