/*
 * Exercises Maracatux insert, findAll, update and delete on a fresh maracatux.db, checking results
 * through findAll or through raw SQL from Database.Scalar.
 */
using System.Collections.Generic;
using Xunit;

namespace maracatuxsqlite.Tests
{
	public class MaracatuxTest
	{
		[Fact]
		public void InsertedRowsAreReadBackByFindAllWithNullsForAnEmptyInsert()
		{
			Database.Fresh();
			Maracatux maracatux = new Maracatux();
			ContentValues values = new ContentValues();
			values.put(Maracatux.NUM_VIDAS, 3);
			values.put(Maracatux.NUM_PEIXES, 7);
			values.put(Maracatux.CHECK_POINT_ID, 1);

			maracatux.insert(values);
			maracatux.insert(new ContentValues());
			List<ContentValues> found = maracatux.findAll();
			maracatux.close();

			Assert.Equal(2, found.Count);
			// ContentValues.ToString writes each column as name=value followed by a space; the
			// columns that the empty insert left unset print as nothing after the equals sign.
			Assert.Equal("id=1 num_vidas=3 num_peixes=7 check_point_id=1 ", found[0].ToString());
			Assert.Equal("id=2 num_vidas= num_peixes= check_point_id= ", found[1].ToString());
		}

		[Fact]
		public void UpdateChangesTheRowsTheWhereNames()
		{
			Database.Fresh();
			Database.Seed();
			Maracatux maracatux = new Maracatux();
			ContentValues values = new ContentValues();
			values.put(Maracatux.NUM_VIDAS, 0);
			values.put(Maracatux.NUM_PEIXES, 1);

			maracatux.update(values, "id = {0}", new string[] { "2" });
			maracatux.close();

			// The seeded rows are 3:10 and 5:20; only row 2 matches id = 2, so it becomes 0:1
			// while row 1 stays 3:10.
			Assert.Equal("3:10,0:1", Database.Scalar("SELECT group_concat(num_vidas || ':' || num_peixes) FROM maracatux"));
		}

		[Fact]
		public void DeleteRemovesTheRowsTheWhereNames()
		{
			Database.Fresh();
			Database.Seed();
			Maracatux maracatux = new Maracatux();

			maracatux.delete("check_point_id = {0}", new string[] { "1" });
			maracatux.close();

			Assert.Equal("2", Database.Scalar("SELECT group_concat(id) FROM maracatux"));
		}
	}
}
