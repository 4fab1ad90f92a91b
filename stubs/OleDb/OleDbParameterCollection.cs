// Stand-in for the Jet OLE DB provider (System.Data.OleDb) over SQLite: the values for the "?" marks.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public class OleDbParameterCollection : List<object>
    {
        // Like OLE DB, "?" marks bind by position; the name is ignored.
        public void AddWithValue(string name, object value)
        {
            Add(value);
        }
    }
}
