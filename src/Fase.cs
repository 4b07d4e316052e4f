/*
 * Reads rows of the fase table into ContentValues keyed id and nome, using the connection the
 * Model constructor opened.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace maracatuxsqlite
{
	public class Fase : Model
	{
		private const string Table = "fase";
		public const string NOME = "nome";

		public Fase() : base()
		{

		}

		public List<ContentValues> findAll(string @where = null, string[] bindArgs = null)
		{
			try
			{
				// The where text is appended right after the table name. findAll("WHERE id = {0}",
				// new[]{"3"}) yields "SELECT id, nome FROM fase WHERE id = 3".
				string sql = "SELECT id, nome FROM fase " + ((@where == null) ? "" : @where);

				IDataReader reader = this.select(sql, bindArgs);

				List<ContentValues> results = new List<ContentValues>();

				while (reader.Read())
				{
					ContentValues values = new ContentValues();
					values.put(Fase.ID, reader.GetInt32(0));
					values.put(Fase.NOME, reader.GetString(1));

					results.Add(values);
				}

				reader.Close();

				return results;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
