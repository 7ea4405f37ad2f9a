/*
 * Wraps one SQLite connection, opened in the constructor and held until CloseDatabase, and runs
 * the queries the other classes build. Each Exec and GetData call creates a fresh command in the
 * shared sqliteCmd field, binds any extra arguments as @p0, @p1 and so on, runs the command and
 * disposes it, so calls on one instance must not overlap. Failures are rethrown as a new plain
 * Exception carrying only the original message. GetData copies reader rows into a DataTable with
 * unnamed, positional columns.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace Lending1
{
	public class Datasource1
	{
		SQLiteConnection sqliteConn;
		SQLiteCommand sqliteCmd;
		SQLiteDataReader sqlRdr;
		string connString = string.Empty;
		public string data = string.Empty;
		string res = string.Empty;

		/// <summary>
		/// Set connection string
		/// </summary>
		public Datasource1(string conn)
		{
			connString = conn;
			Connect();
		}

		/// <summary>
		/// Define and Open object
		/// </summary>
		private void Connect()
		{
			sqliteConn = new SQLiteConnection(connString);

			try
			{
				sqliteConn.Open();
				data = "Connected . . .";
			}
			catch (Exception e)
			{
				throw (new Exception(e.Message));
			}
		}

		// bind values to @p0, @p1, ... of the current command
		private void AddParameters(object[] args)
		{
			// A null array binds nothing, and a null element is bound as an empty string rather
			// than as NULL.
			if (args == null) return;

			for (int i = 0; i < args.Length; i++)
				sqliteCmd.Parameters.AddWithValue("@p" + i.ToString(), args[i] ?? string.Empty);
		}

		/// <summary>
		/// Execute SQL
		/// </summary>
		public int ExecSql(string sql)
		{
			return ExecSql(sql, new object[0]);
		}

		public int ExecSql(string sql, params object[] args)
		{
			int retv = 0;

			try
			{
				sqliteCmd = sqliteConn.CreateCommand();
				sqliteCmd.CommandText = sql;
				AddParameters(args);
				retv = sqliteCmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw (new Exception(e.Message));
			}
			finally
			{
				sqliteCmd.Dispose();
			}

			return retv;
		}

		public object ExecScalar(string sql)
		{
			return ExecScalar(sql, new object[0]);
		}

		public object ExecScalar(string sql, params object[] args)
		{
			object res = null;

			try
			{
				sqliteCmd = sqliteConn.CreateCommand();
				sqliteCmd.CommandText = sql;
				AddParameters(args);
				res = sqliteCmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				throw (new Exception(e.Message));
			}
			finally
			{
				sqliteCmd.Dispose();
			}

			return res;
		}

		/// <summary>
		/// Read data from database
		/// </summary>
		public DataTable GetData(string sql)
		{
			return GetData(sql, new object[0]);
		}

		public DataTable GetData(string sql, params object[] args)
		{
			DataTable t = new DataTable();

			try
			{
				sqliteCmd = sqliteConn.CreateCommand();
				sqliteCmd.CommandText = sql;
				AddParameters(args);
				sqlRdr = sqliteCmd.ExecuteReader();
				object[] data = new object[sqlRdr.FieldCount];
				int rows;

				// Columns.Add() with no arguments gives default names and the string type, so each
				// value except DBNull is stored as text and callers convert it back with Convert.
				for (int i = 0; i < sqlRdr.FieldCount; i++)
					t.Columns.Add();

				rows = 0; // no of rows sensitive
				while (sqlRdr.Read())
				{
					t.Rows.Add();

					// GetValues fills data with the current row and returns how many values it
					// copied, which bounds the inner loop.
					int v = sqlRdr.GetValues(data);
					for (int i = 0; i < v; i++)
					{
						t.Rows[rows][i] = data[i];
					}
					rows++;
				}

			}
			catch (Exception e)
			{
				throw (new Exception(e.Message));
			}
			finally
			{
				if (sqlRdr != null) sqlRdr.Close();
				sqliteCmd.Dispose();
			}

			return t;
		}

		/// <summary>
		/// Close Database
		/// </summary>
		public void CloseDatabase()
		{
			sqliteConn.Close();
		}
	}
}
