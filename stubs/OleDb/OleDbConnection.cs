// Stand-in for the Jet OLE DB provider (System.Data.OleDb) over SQLite: school.mdb is an SQLite file.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        // Only the Data Source is used; the Jet database password has no SQLite counterpart.
        public OleDbConnection(string connectionString)
        {
            string path = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
            Sqlite = new SqliteConnection("Data Source=" + path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
            new SqliteCommand("PRAGMA foreign_keys=ON", Sqlite).ExecuteNonQuery();
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }
}
