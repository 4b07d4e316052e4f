/*
 * Exercises Slot's insert, findAll, update and delete on a fresh maracatux.db, verifying writes
 * with raw queries through Database.Scalar and reads through the ContentValues that findAll
 * returns.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace maracatuxsqlite.Tests
{
	public class SlotTest
	{
		[Fact]
		public void InsertWritesTheValuesAndAnEmptyInsertSetsFotoToNull()
		{
			Database.Fresh();
			Slot slot = new Slot();
			ContentValues values = new ContentValues();
			values.put(Slot.CAMINHO_FOTO, "fotos/a.png");

			slot.insert(values);
			slot.insert(new ContentValues());
			slot.close();

			// On the empty table the two inserts get ids 1 and 2, in that order.
			Assert.Equal("fotos/a.png", Database.Scalar("SELECT caminho_foto FROM slot WHERE id = @p0", 1));
			Assert.Equal("1", Database.Scalar("SELECT count(*) FROM slot WHERE id = @p0 AND foto IS NULL", 2));
		}

		[Fact]
		public void FindAllFiltersWithBindArgsAndJoinsTheLevelName()
		{
			Database.Fresh();
			Database.Seed();
			Slot slot = new Slot();
			ContentValues cleared = new ContentValues();
			cleared.putNull(Slot.CAMINHO_FOTO);

			// The filter names the slot table by its alias s, and the result also carries the
			// level's nome column.
			List<ContentValues> found = slot.findAll("WHERE s.id = {0}", new string[] { "2" });
			slot.update(cleared, "id = {0}", new string[] { "1" });
			// Only two of the three seeded slots come back; slot 3 is the one without a maracatux
			// row.
			List<ContentValues> all = slot.findAll();
			slot.close();

			Assert.Single(found);
			Assert.Equal("2", found[0].getAsString(Slot.ID));
			Assert.Equal("fotos/2.png", found[0].getAsString(Slot.CAMINHO_FOTO));
			Assert.Equal("Mangue", found[0].getAsString("nome"));
			Assert.Equal(2, all.Count);
			// putNull stores a NULL, which getAsString returns as null rather than as an empty
			// string.
			Assert.Null(all[0].getAsString(Slot.CAMINHO_FOTO));
		}

		[Fact]
		public void UpdateChangesTheRowsTheWhereNames()
		{
			Database.Fresh();
			Database.Seed();
			Slot slot = new Slot();
			ContentValues values = new ContentValues();
			values.put(Slot.CAMINHO_FOTO, "fotos/novo.png");

			slot.update(values, "id = {0}", new string[] { "1" });
			slot.close();

			Assert.Equal("fotos/novo.png,fotos/2.png,fotos/3.png", Database.Scalar("SELECT group_concat(caminho_foto) FROM slot"));
		}

		[Fact]
		public void DeleteRemovesTheRowsTheWhereNames()
		{
			Database.Fresh();
			Database.Seed();
			Slot slot = new Slot();

			slot.delete("id = {0}", new string[] { "1" });
			slot.close();

			Assert.Equal("2,3", Database.Scalar("SELECT group_concat(id) FROM slot"));
		}

		[Fact]
		public void UpdateRejectsEmptyValuesAndKeepsAWhereWithoutBindArgs()
		{
			Database.Fresh();
			Database.Seed();
			Slot slot = new Slot();
			ContentValues values = new ContentValues();
			values.put(Slot.CAMINHO_FOTO, "fotos/x.png");

			// An empty ContentValues throws a plain Exception with the message checked below.
			Exception empty = Assert.Throws<Exception>(() => slot.update(new ContentValues(), "id = {0}", new string[] { "1" }));
			// With no placeholders and an empty array, the WHERE text is used as written.
			slot.update(values, "id = 1", new string[0]);
			slot.close();

			Assert.Equal("ContentValues vazio.", empty.Message);
			Assert.Equal("fotos/x.png,fotos/2.png,fotos/3.png", Database.Scalar("SELECT group_concat(caminho_foto) FROM slot"));
		}
	}
}
