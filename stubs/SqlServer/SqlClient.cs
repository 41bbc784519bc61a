// Stands in for SQL Server Express, which these machines can't have: it holds only the members
// of System.Data.SqlClient that DBConn calls, and hands the work on to SQLite (Mono.Data.Sqlite).
// The connection string's AttachDbFilename names the database file; when that file is missing it is
// created from the schema that ships beside the program (BookMarks.mdf from BookMarks.sql), as the
// real server would have attached the database that ships with the program.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        private readonly string databaseFile;
        internal readonly SqliteConnection Connection;
        internal SqliteDataReader OpenReader;

        public SqlConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                // Only AttachDbFilename is read from the connection string; keys such as Data
                // Source or Integrated Security are ignored here, whereas SqlClient uses them to
                // reach a server.
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("AttachDbFilename", StringComparison.OrdinalIgnoreCase))
                {
                    this.databaseFile = pair[1].Trim();
                }
            }
            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            this.databaseFile = Path.Combine(dataDirectory, this.databaseFile.Replace("|DataDirectory|", "").TrimStart('\\', '/'));
            this.Connection = new SqliteConnection("Data Source=" + this.databaseFile);
        }

        public SqlCommand CreateCommand()
        {
            return new SqlCommand(this);
        }

        public void Open()
        {
            bool attachSchema = !File.Exists(this.databaseFile);
            this.Connection.Open();
            if (attachSchema)
            {
                string schemaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.ChangeExtension(Path.GetFileName(this.databaseFile), ".sql"));
                using (SqliteCommand command = this.Connection.CreateCommand())
                {
                    command.CommandText = File.ReadAllText(schemaFile);
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Close()
        {
            if (this.OpenReader != null)
            {
                this.OpenReader.Close();
                this.OpenReader = null;
            }
            this.Connection.Close();
        }

        public void Dispose()
        {
            this.Close();
            this.Connection.Dispose();
        }
    }

    public class SqlCommand : IDisposable
    {
        private readonly SqlConnection connection;
        private readonly SqliteCommand command;

        internal SqlCommand(SqlConnection connection)
        {
            this.connection = connection;
            this.command = connection.Connection.CreateCommand();
            this.Parameters = new SqlParameterCollection(this.command);
        }

        public string CommandText
        {
            get { return this.command.CommandText; }
            set { this.command.CommandText = value; }
        }

        public SqlParameterCollection Parameters { get; private set; }

        public SqlDataReader ExecuteReader()
        {
            // A reader still open on this connection is silently replaced here, whereas SqlClient
            // throws InvalidOperationException when a second reader is opened without MARS.
            this.connection.OpenReader = this.command.ExecuteReader();
            return new SqlDataReader(this.connection.OpenReader);
        }

        public int ExecuteNonQuery()
        {
            return this.command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            this.command.Dispose();
        }
    }

    public class SqlParameterCollection
    {
        private readonly SqliteCommand command;

        internal SqlParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Returns nothing here, unlike SqlClient's AddWithValue, which returns the added
        /// SqlParameter.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            this.command.Parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() { return this.reader.Read(); }
        public string GetString(int i) { return this.reader.GetString(i); }
        public bool GetBoolean(int i) { return this.reader.GetBoolean(i); }
        public int GetInt32(int i) { return this.reader.GetInt32(i); }
        public bool IsDBNull(int i) { return this.reader.IsDBNull(i); }
    }
}
