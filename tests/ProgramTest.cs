/*
 * Captures the console output of MainTest.Main run over a prepared database.
 */
using System;
using System.IO;
using Xunit;

namespace maracatuxsqlite.Tests
{
	public class ProgramTest
	{
		private static string Run()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);

			try
			{
				MainTest.Main(new string[0]);
			}
			finally
			{
				// Restored in finally, so a throwing Main leaves no later output going into this
				// writer.
				Console.SetOut(console);
			}

			return output.ToString();
		}

		[Fact]
		public void MainListsEachSlotThatHasALevel()
		{
			Database.Fresh();
			Database.Seed();

			string nl = Environment.NewLine;
			Assert.Equal("id: 1, fase: Praia, caminho foto: fotos/1.png" + nl + "id: 2, fase: Mangue, caminho foto: fotos/2.png" + nl, ProgramTest.Run());
		}

		[Fact]
		public void MainPrintsTheErrorOnADatabaseWithoutTables()
		{
			Database.Fresh(false);

			// The error must be printed, not thrown, since Run lets exceptions escape.
			Assert.Contains("no such table: slot", ProgramTest.Run());
		}
	}
}
