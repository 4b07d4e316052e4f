/*
 * Base for the table classes: each instance opens its own SQLite connection in the constructor and
 * keeps it until close. insert and update bind values from a ContentValues as @p0, @p1 and so on
 * through execute. delete and select place bindArgs into the SQL text with string.Format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using System.Text;

namespace maracatuxsqlite
{
	public abstract class Model
	{
		public const string ID = "id";

		/// <summary>
		/// The relative path is resolved against the process working directory.
		/// </summary>
		protected static string url = "Data Source=./maracatux.db";

		protected IDbConnection conn = null;

		public Model()
		{
			this.conn = new SqliteConnection(url);
			this.conn.Open();
		}

		public void close()
		{
			this.conn.Close();
			// After close, conn is null, so any later call on this instance throws
			// NullReferenceException.
			this.conn = null;
		}

		protected void insert(string table, string nullColumnHack, ContentValues values)
		{
			try
			{
				StringBuilder sql = new StringBuilder();
				List<object> args = new List<object>();

				sql.Append("INSERT INTO ");
				sql.Append(table);
				sql.Append(" (");

				int size = values.size();
				int i = 0;

				// When values is empty, insert("slot", "foto", empty) builds "INSERT INTO slot
				// (foto) VALUES (NULL)".
				if (size > 0)
				{
					foreach (KeyValuePair<string, object> kvp in values.keySet())
					{
						sql.Append((i > 0) ? "," : "");
						sql.Append(kvp.Key);
						i++;
					}

					sql.Append(") VALUES (");
					i = 0;

					// This second pass enumerates the same unmodified dictionary, so the
					// placeholders line up with the columns. {a=1,b=2} gives "(a,b) VALUES
					// (@p0,@p1)" with args [1,2].
					foreach (KeyValuePair<string, object> kvp in values.keySet())
					{
						if (i > 0)
						{
							sql.Append(",");
						}

						// The name comes from args.Count, and execute rebuilds it as "@p"+i, so
						// the two must stay in step.
						sql.Append("@p" + args.Count);
						args.Add(kvp.Value);

						i++;
					}
				}
				else
				{
					sql.Append(nullColumnHack + ") VALUES (NULL");
				}

				sql.Append(")");

				// Only the statement text is printed, not the bound values.
				Console.WriteLine(sql.ToString());

				this.execute(sql.ToString(), args);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Throws on null or empty values. bindArgs must not be null; a null where updates every
		/// row.
		/// </summary>
		protected void update(string table, ContentValues values, string @where, string[] bindArgs)
		{
			if (values == null || values.size() == 0)
			{
				throw new Exception("ContentValues vazio.");
			}

			try
			{
				StringBuilder sql = new StringBuilder();
				List<object> args = new List<object>();

				sql.Append("UPDATE ");
				sql.Append(table);
				sql.Append(" SET ");

				int size = values.size();
				int i = 0;

				// {num_vidas=3} with where "id = {0}" and bindArgs {"7"} gives "UPDATE maracatux
				// SET num_vidas = @p0 WHERE id = 7".
				foreach (KeyValuePair<string, object> kvp in values.keySet())
				{
					if (i > 0)
					{
						sql.Append(", ");
					}

					sql.Append(kvp.Key);
					sql.Append(" = ");

					sql.Append("@p" + args.Count);
					args.Add(kvp.Value);

					i++;
				}

				size = bindArgs.Length;

				if (@where != null)
				{
					sql.Append(" WHERE ");
					// bindArgs go into the text as literal strings, not as parameters, and any
					// literal brace in where must be doubled.
					sql.Append(string.Format(@where, bindArgs));
				}

				Console.WriteLine(sql.ToString());

				this.execute(sql.ToString(), args);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		protected void delete(string table, string @where, string[] bindArgs)
		{
			try
			{
				StringBuilder sql = new StringBuilder();

				sql.Append("DELETE FROM ");
				sql.Append(table);
				sql.Append(" WHERE ");
				// " WHERE " is always emitted, so where must hold a condition.
				sql.Append((bindArgs == null) ? @where : string.Format(@where, bindArgs));

				Console.WriteLine(sql.ToString());

				this.execute(sql.ToString());
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		protected IDataReader select(string sql, string[] bindArgs = null)
		{
			try
			{
				StringBuilder query = new StringBuilder();

				// With null or empty bindArgs the SQL is not formatted, so braces in it stay
				// literal.
				int size = (bindArgs == null) ? 0 : bindArgs.Length;

				if (size > 0)
				{
					query.Append(string.Format(sql, bindArgs));
				}
				else
				{
					query.Append(sql);
				}

				IDbCommand cmd = conn.CreateCommand();
				cmd.CommandText = query.ToString();

				// The reader stays open on the shared connection, and the caller must Close it, as
				// each findAll does.
				return cmd.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Runs SQL without parameters; delete uses this overload.
		/// </summary>
		protected void execute(string sql)
		{
			IDbCommand cmd = this.conn.CreateCommand();
			cmd.CommandText = sql;

			cmd.ExecuteNonQuery();
		}

		protected void execute(string sql, List<object> args)
		{
			IDbCommand cmd = this.conn.CreateCommand();
			cmd.CommandText = sql;

			for (int i = 0; i < args.Count; i++)
			{
				IDbDataParameter param = cmd.CreateParameter();
				param.ParameterName = "@p" + i;
				// A null value is sent as DBNull.Value, which ADO.NET uses for SQL NULL.
				param.Value = args[i] ?? DBNull.Value;
				cmd.Parameters.Add(param);
			}

			cmd.ExecuteNonQuery();
		}
	}
}
