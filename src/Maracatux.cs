/*
 * Data access for the maracatux table. insert, update and delete pass this table name to the Model
 * helpers, and findAll maps each row to a ContentValues keyed by column name. Each instance holds
 * its own open connection until close is called.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace maracatuxsqlite
{
	public class Maracatux : Model
	{
		private const string Table = "maracatux";
		public const string NUM_VIDAS = "num_vidas";
		public const string NUM_PEIXES = "num_peixes";
		public const string CHECK_POINT_ID = "check_point_id";

		public Maracatux() : base()
		{

		}

		public void insert(ContentValues values)
		{
			// With an empty ContentValues this runs "INSERT INTO maracatux (check_point_id) VALUES
			// (NULL)", so the other columns get their defaults.
			this.insert(Maracatux.Table, Maracatux.CHECK_POINT_ID, values);
		}

		public void update(ContentValues values, string @where, string[] bindArgs)
		{
			this.update(Maracatux.Table, values, @where, bindArgs);
		}

		public void delete(string @where, string[] bindArgs)
		{
			this.delete(Maracatux.Table, @where, bindArgs);
		}

		public List<ContentValues> findAll(string @where = null, string[] bindArgs = null)
		{
			try
			{
				// The where text is appended raw, so it must begin with its own keyword, such as
				// "WHERE num_vidas > {0}" with bindArgs {"0"}.
				string sql = "SELECT id, num_vidas, num_peixes, check_point_id FROM maracatux " + ((@where == null) ? "" : @where);

				IDataReader reader = this.select(sql, bindArgs);

				List<ContentValues> results = new List<ContentValues>();

				while (reader.Read())
				{
					ContentValues values = new ContentValues();
					// Columns are read by position, so this order must match the SELECT list;
					// a NULL value, as an empty insert leaves, is put as null.
					values.put(Maracatux.ID, reader.GetInt32(0));
					values.put(Maracatux.NUM_VIDAS, reader.IsDBNull(1) ? null : (object)reader.GetInt32(1));
					values.put(Maracatux.NUM_PEIXES, reader.IsDBNull(2) ? null : (object)reader.GetInt32(2));
					values.put(Maracatux.CHECK_POINT_ID, reader.IsDBNull(3) ? null : (object)reader.GetInt32(3));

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
