// Stand-in for the Jet OLE DB provider (System.Data.OleDb) over SQLite: the rows are read at once.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        private readonly string[] names;
        private readonly List<object[]> rows = new List<object[]>();
        private int row = -1;

        internal OleDbDataReader(SqliteDataReader r)
        {
            string[] plain = new string[r.FieldCount];
            for (int i = 0; i < plain.Length; i++)
                plain[i] = r.GetName(i);
            // Like Jet, a column name that two joined tables share is given as "Table.column".
            names = (string[])plain.Clone();
            for (int i = 0; i < names.Length; i++)
                if (Array.IndexOf(plain, plain[i]) != Array.LastIndexOf(plain, plain[i]))
                    names[i] = r.GetSchemaTable().Rows[i]["BaseTableName"] + "." + plain[i];
            while (r.Read())
            {
                object[] values = new object[names.Length];
                for (int i = 0; i < values.Length; i++)
                    values[i] = JetValue(r.GetValue(i));
                rows.Add(values);
            }
        }

        // SQLite integers are 64-bit; Jet's Long Integer is an Int32.
        internal static object JetValue(object value)
        {
            return value is long ? (object)(int)(long)value : value;
        }

        public bool HasRows
        {
            get { return rows.Count > 0; }
        }

        public bool Read()
        {
            return ++row < rows.Count;
        }

        public object this[int i]
        {
            get { return rows[row][i]; }
        }

        public object this[string name]
        {
            get { return rows[row][Array.IndexOf(names, name)]; }
        }

        public void Close()
        {
        }
    }
}
