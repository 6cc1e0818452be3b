using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DRAVAREX.Common.Extend
{
    public static class ControlExtend
    {
        /// <summary>
        /// Every control of type T under parent, at any depth (group boxes included), that the
        /// predicate accepts; a null predicate accepts all.
        /// </summary>
        public static List<T> GetControls<T>(this Control parent, Func<T, bool> predicate) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control child in parent.Controls)
            {
                T typed = child as T;
                if (typed != null && (predicate == null || predicate(typed)))
                    found.Add(typed);
                found.AddRange(child.GetControls(predicate));
            }
            return found;
        }
    }
}
