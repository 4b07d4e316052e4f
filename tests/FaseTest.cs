/*
 * On a seeded database, Fase.findAll returns both levels, Praia first; a WHERE whose {0} takes the
 * array's value leaves only Mangue, id 2.
 */
using System.Collections.Generic;
using Xunit;

namespace maracatuxsqlite.Tests
{
	public class FaseTest
	{
		[Fact]
		public void FindAllWithAndWithoutWhere()
		{
			Database.Fresh();
			Database.Seed();
			Fase fase = new Fase();

			List<ContentValues> all = fase.findAll();
			List<ContentValues> one = fase.findAll("WHERE nome = '{0}'", new string[] { "Mangue" });
			fase.close();

			Assert.Equal(2, all.Count);
			Assert.Equal("Praia", all[0].getAsString(Fase.NOME));
			Assert.Single(one);
			Assert.Equal("2", one[0].getAsString(Fase.ID));
		}
	}
}
