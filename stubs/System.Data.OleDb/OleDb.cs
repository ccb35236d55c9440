// Stand-in for the Jet 4.0 OLE DB provider (System.Data.OleDb), whose Mono types throw. Own code,
// written from the calls of CDBFns and FCoverSheet and compiled into GoScan.exe, where its types
// take the place of System.Data's. The work is handed on to SQLite through Mono.Data.Sqlite: the
// Data Source of the connection string names the database file, and '?' parameters bind in order.
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { BigInt, Boolean, Integer, VarChar, VarWChar, Date, Double }

	public sealed class OleDbConnection : IDisposable
	{
		private readonly SqliteConnection m_Conn;

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
			string file = "";
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
					file = part.Substring(eq + 1).Trim();
			}
			// Jet takes Windows paths; SQLite opens files by the platform's own separator.
			file = file.Replace('\\', Path.DirectorySeparatorChar);
			m_Conn = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True");
		}

		public string ConnectionString { get; private set; }
		internal SqliteConnection Inner { get { return m_Conn; } }
		public ConnectionState State { get { return m_Conn.State; } }
		public void Open() { m_Conn.Open(); }
		public void Close() { m_Conn.Close(); }
		public void Dispose() { m_Conn.Dispose(); }
	}

	public sealed class OleDbParameter
	{
		public string ParameterName { get; set; }
		public OleDbType OleDbType { get; set; }
		public int Size { get; set; }
		public string SourceColumn { get; set; }
		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection : List<OleDbParameter>
	{
		public OleDbParameter Add(string name, OleDbType type, int size, string sourceColumn)
		{
			OleDbParameter p = new OleDbParameter { ParameterName = name, OleDbType = type, Size = size, SourceColumn = sourceColumn };
			Add(p);
			return p;
		}
	}

	public sealed class OleDbCommand : IDisposable
	{
		private readonly OleDbParameterCollection m_Params = new OleDbParameterCollection();

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get { return m_Params; } }

		// The SQLite command, the parameters bound in order.
		internal SqliteCommand Build()
		{
			SqliteCommand cmd = new SqliteCommand(CommandText, Connection.Inner);
			foreach (OleDbParameter p in m_Params)
				cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			return cmd;
		}

		public object ExecuteScalar() { using (SqliteCommand cmd = Build()) return cmd.ExecuteScalar(); }
		public int ExecuteNonQuery() { using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery(); }
		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Build().ExecuteReader()); }
		public void Dispose() { }
	}

	public sealed class OleDbDataReader : IDisposable
	{
		private readonly SqliteDataReader m_Reader;
		internal OleDbDataReader(SqliteDataReader reader) { m_Reader = reader; }
		public int FieldCount { get { return m_Reader.FieldCount; } }
		public bool HasRows { get { return m_Reader.HasRows; } }
		public object this[int i] { get { return m_Reader[i]; } }
		public bool Read() { return m_Reader.Read(); }
		public string GetString(int i) { return m_Reader.GetString(i); }
		public void Close() { m_Reader.Close(); }
		public void Dispose() { m_Reader.Dispose(); }
	}

	public sealed class OleDbDataAdapter
	{
		private readonly OleDbCommand m_Select;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			m_Select = new OleDbCommand(selectCommandText, connection);
		}

		public OleDbCommand InsertCommand { get; set; }
		public OleDbCommand UpdateCommand { get; set; }
		public OleDbCommand DeleteCommand { get; set; }

		/// <summary>
		/// Fills the first table of the DataSet, opening and closing the connection as needed.
		/// </summary>
		public int Fill(DataSet ds)
		{
			using (SqliteCommand cmd = m_Select.Build())
			using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
				return da.Fill(ds);
		}

		/// <summary>
		/// Sends the added, changed and deleted rows of the first table through the Insert,
		/// Update and Delete commands, each parameter taking its SourceColumn, then accepts them.
		/// </summary>
		public int Update(DataSet ds)
		{
			DataTable table = ds.Tables[0];
			OleDbConnection conn = m_Select.Connection;
			bool wasClosed = conn.State != ConnectionState.Open;
			if (wasClosed) conn.Open();
			int count = 0;
			try
			{
				foreach (DataRow row in table.Rows)
				{
					OleDbCommand cmd = null;
					DataRowVersion version = DataRowVersion.Current;
					switch (row.RowState)
					{
						case DataRowState.Added: cmd = InsertCommand; break;
						case DataRowState.Modified: cmd = UpdateCommand; break;
						case DataRowState.Deleted: cmd = DeleteCommand; version = DataRowVersion.Original; break;
					}
					if (cmd == null) continue;
					foreach (OleDbParameter p in cmd.Parameters)
						p.Value = row[p.SourceColumn, version];
					count += cmd.ExecuteNonQuery();
				}
				table.AcceptChanges();
			}
			finally
			{
				if (wasClosed) conn.Close();
			}
			return count;
		}
	}
}
