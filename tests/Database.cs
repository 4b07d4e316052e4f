using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace maracatuxsqlite.Tests
{
	/// <summary>
	/// Test helper: Model always opens ./maracatux.db, so each test makes a fresh one there from the
	/// shipped schema.sql, and seeds or reads it with parameterised SQL.
	/// </summary>
	public static class Database
	{
		public static void Fresh(bool tables = true)
		{
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			File.Delete("maracatux.db");

			if (tables)
			{
				Database.Scalar(File.ReadAllText("schema.sql"));
			}
		}

		/// <summary>
		/// Two levels with a checkpoint each, a maracatux row for slots 1 and 2, and slot 3 without one.
		/// </summary>
		public static void Seed()
		{
			Database.Scalar("INSERT INTO fase (id, nome) VALUES (@p0, @p1), (@p2, @p3)", 1, "Praia", 2, "Mangue");
			Database.Scalar("INSERT INTO check_point (id, fase_id) VALUES (@p0, @p1), (@p2, @p3)", 1, 1, 2, 2);
			Database.Scalar("INSERT INTO maracatux (id, num_vidas, num_peixes, check_point_id) VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)", 1, 3, 10, 1, 2, 5, 20, 2);
			Database.Scalar("INSERT INTO slot (id, caminho_foto) VALUES (@p0, @p1), (@p2, @p3), (@p4, @p5)", 1, "fotos/1.png", 2, "fotos/2.png", 3, "fotos/3.png");
		}

		public static string Scalar(string sql, params object[] args)
		{
			using (SqliteConnection conn = new SqliteConnection("Data Source=./maracatux.db"))
			{
				conn.Open();
				SqliteCommand cmd = conn.CreateCommand();
				cmd.CommandText = sql;

				for (int i = 0; i < args.Length; i++)
				{
					cmd.Parameters.AddWithValue("@p" + i, args[i]);
				}

				object value = cmd.ExecuteScalar();

				return (value == null || value is DBNull) ? null : value.ToString();
			}
		}
	}
}
