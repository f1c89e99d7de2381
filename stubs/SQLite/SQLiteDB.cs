// Stand-in for the SQLite plug-in that the game's Bible reader calls (SQLiteDB, SQLiteQuery):
// a small replacement over Microsoft.Data.Sqlite that opens a database file and steps through a
// query's rows.
using System;
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
	internal SqliteConnection connection;
	private string fileName;

	/// <summary>Opens an existing database file; a missing file throws.</summary>
	public void Open(string fileName)
	{
		this.fileName = fileName;
		connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = fileName, Mode = SqliteOpenMode.ReadWrite }.ToString());
		connection.Open();
	}

	public void Close()
	{
		if (connection != null)
		{
			connection.Dispose();
			connection = null;
		}
	}

	public override string ToString()
	{
		return "SQLiteDB(" + fileName + (connection != null ? ", open)" : ", closed)");
	}
}

public class SQLiteQuery
{
	private SqliteCommand command;
	private SqliteDataReader reader;

	public SQLiteQuery(SQLiteDB db, string sql)
	{
		if (db == null || db.connection == null)
			throw new InvalidOperationException("database is not open");
		command = db.connection.CreateCommand();
		command.CommandText = sql;
		reader = command.ExecuteReader();
	}

	/// <summary>Moves to the next row; false once there are no more.</summary>
	public bool Step()
	{
		return reader.Read();
	}

	public int GetInteger(string column)
	{
		return Convert.ToInt32(reader.GetValue(reader.GetOrdinal(column)));
	}

	public string GetString(string column)
	{
		return Convert.ToString(reader.GetValue(reader.GetOrdinal(column)));
	}

	public void Release()
	{
		reader.Dispose();
		command.Dispose();
	}
}
