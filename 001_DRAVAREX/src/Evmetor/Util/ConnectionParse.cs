using System;
using System.Linq;

namespace Evmetor.Util
{
    public static class ConnectionParse
    {
        public static string ParseConnection(string Connection, string Key)
        {
            var connectionItems = Connection.Split(new[] { ',' });
            var connectionItem = connectionItems.FirstOrDefault((query) =>
            {
                // The match is a case-insensitive prefix test at position 0, so an item with
                // leading spaces is not found; the one character after the key is skipped as the
                // separator.
                return query.IndexOf(Key, StringComparison.CurrentCultureIgnoreCase) == 0;
            });


            if (connectionItem != null)
            {

                return connectionItem.Substring(Key.Length + 1);
            }
            else
            {
                return "";
            }
        }


    }
}
