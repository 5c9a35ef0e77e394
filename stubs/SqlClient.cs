// Stands in for SQL Server, which does not run here: runs Program's batches on SQLite.
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient {
    public class SqlConnection : SqliteConnection {
        /// <summary>
        /// Unlike SqlClient, only the database key is used, naming the SQLite file database.db.
        /// </summary>
        public SqlConnection(string connectionString)
            : base("Data Source=" + new DbConnectionStringBuilder { ConnectionString = connectionString }["database"] + ".db") {
        }
    }

    public class SqlCommand : SqliteCommand {
        public SqlCommand(string cmdText, SqlConnection connection) : base(cmdText, connection) {
        }

        public override string CommandText {
            get { return base.CommandText; }
            set {
                // Real SqlCommand sends text unchanged; this rewrites insert and begin tran.
                value = Regex.Replace(value, @"(?i)\binsert\s+(?!into\b)", "insert into ");
                base.CommandText = Regex.Replace(value, @"(?i)\bbegin\s+tran\b", "begin");
            }
        }

        public new SqlDataReader ExecuteReader() {
            return new SqlDataReader(base.ExecuteReader());
        }
    }

    public class SqlDataReader {
        SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader) {
            this.reader = reader;
        }

        public bool Read() {
            return reader.Read();
        }

        public void Close() {
            reader.Close();
        }
    }
}
