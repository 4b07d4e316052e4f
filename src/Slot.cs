/*
 * Data access for the slot table. insert, update and delete pass this table name to Model. findAll
 * joins each slot to maracatux by shared id, then to check_point and fase, and returns the stage
 * name beside the photo path.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace maracatuxsqlite
{
	public class Slot : Model
	{
		private const string Table = "slot";
		public const string CAMINHO_FOTO = "caminho_foto";

		public Slot() : base()
		{

		}

		public void insert(ContentValues values)
		{
			// With an empty ContentValues this runs "INSERT INTO slot (foto) VALUES (NULL)".
			this.insert(Slot.Table, "foto", values);
		}

		public void update(ContentValues values, string @where, string[] bindArgs)
		{
			this.update(Slot.Table, values, @where, bindArgs);
		}

		public void delete(string @where, string[] bindArgs)
		{
			this.delete(Slot.Table, @where, bindArgs);
		}

		public List<ContentValues> findAll(string @where = null, string[] bindArgs = null)
		{
			try
			{
				// Inner joins drop any slot that lacks a matching maracatux, check_point or fase
				// row. The where text follows the last join, so it should name columns through the
				// aliases s, m, cp or f.
				string sql = "SELECT s.id, s.caminho_foto, f.nome " +
					"FROM slot s " +
					"INNER JOIN maracatux m ON s.id = m.id " +
					"INNER JOIN check_point cp ON m.check_point_id = cp.id " +
					"INNER JOIN fase f ON cp.fase_id = f.id " + 
					((@where == null) ? "" : @where);

				IDataReader reader = this.select(sql, bindArgs);

				List<ContentValues> results = new List<ContentValues>();

				while (reader.Read())
				{
					ContentValues values = new ContentValues();
					values.put(Slot.ID, reader.GetInt32(0));
					// A NULL caminho_foto, as an empty insert leaves, is put as null; GetString
					// throws if nome is NULL.
					values.put(Slot.CAMINHO_FOTO, reader.IsDBNull(1) ? null : reader.GetString(1));
					values.put("nome", reader.GetString(2));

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
