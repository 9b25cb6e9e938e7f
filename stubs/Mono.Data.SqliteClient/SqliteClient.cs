// Replacement for Mono's old SQLite client (Mono.Data.SqliteClient): only the members the scripts
// call, handing the work on to Microsoft.Data.Sqlite.
using System;
using System.Data;

namespace Mono.Data.SqliteClient
{
	public class SqliteConnection : IDisposable
	{
		Microsoft.Data.Sqlite.SqliteConnection connection;

		public string ConnectionString;

		public SqliteConnection() : this(string.Empty) {}

		public SqliteConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>Mono's strings are "URI=file:path" or "URI=path"; both name the database file.</summary>
		public void Open()
		{
			string path = ConnectionString;
			if (path.StartsWith("URI=", StringComparison.OrdinalIgnoreCase)) path = path.Substring(4);
			if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) path = path.Substring(5);
			// Mode=ReadWrite fails on a missing file, whereas Mono's client created the database
			// on open.
			connection = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + path + ";Mode=ReadWrite");
			connection.Open();
		}

		public void Close()
		{
			if (connection != null) connection.Close();
		}

		public void Dispose()
		{
			if (connection != null) connection.Dispose();
		}

		public SqliteCommand CreateCommand()
		{
			if (connection == null) throw new InvalidOperationException("The connection is not open.");
			return new SqliteCommand(connection.CreateCommand());
		}

		public override string ToString()
		{
			return "SqliteConnection(" + ConnectionString + ")";
		}
	}

	public class SqliteCommand : IDisposable
	{
		readonly Microsoft.Data.Sqlite.SqliteCommand command;

		internal SqliteCommand(Microsoft.Data.Sqlite.SqliteCommand command)
		{
			this.command = command;
		}

		public string CommandText
		{
			get { return command.CommandText; }
			set { command.CommandText = value; }
		}

		public IDataParameterCollection Parameters
		{
			get { return command.Parameters; }
		}

		public IDbDataParameter CreateParameter()
		{
			return command.CreateParameter();
		}

		public SqliteDataReader ExecuteReader()
		{
			return new SqliteDataReader(command.ExecuteReader());
		}

		public void Dispose()
		{
			command.Dispose();
		}
	}

	public class SqliteDataReader : IDisposable
	{
		readonly Microsoft.Data.Sqlite.SqliteDataReader reader;

		internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		/// <summary>A NULL cell reads as null, as in Mono's client.</summary>
		public string GetString(int i)
		{
			return reader.IsDBNull(i) ? null : reader.GetString(i);
		}

		public short GetInt16(int i)
		{
			return reader.GetInt16(i);
		}

		public float GetFloat(int i)
		{
			return reader.GetFloat(i);
		}

		public object GetValue(int i)
		{
			return reader.GetValue(i);
		}

		public void Close()
		{
			reader.Close();
		}

		public void Dispose()
		{
			reader.Dispose();
		}
	}
}
