// Stand-in for the Jet OLE DB provider (System.Data.OleDb) over SQLite.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private readonly OleDbConnection cnn;
        public string CommandText;
        public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            cnn = connection;
        }

        private SqliteCommand Command()
        {
            SqliteCommand cmd = new SqliteCommand(CommandText, cnn.Sqlite);
            foreach (object value in Parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = value });
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Command())
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Command())
                return OleDbDataReader.JetValue(cmd.ExecuteScalar());
        }

        /// <summary>
        /// The real reader streams rows over the open connection; here every row is read before
        /// returning, and the SQLite reader is closed.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            using (SqliteCommand cmd = Command())
            using (SqliteDataReader r = cmd.ExecuteReader())
                return new OleDbDataReader(r);
        }
    }
}
