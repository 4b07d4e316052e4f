/*
 * Console entry point: opens a Slot connection, prints each slot's id, stage name and photo path
 * from the joined query, then closes it; any exception is printed.
 */
using System;
using System.Collections.Generic;

namespace maracatuxsqlite
{
	public class MainTest
	{
		public MainTest()
		{

		}

		public static void Main(string[] args)
		{
			try
			{
				Slot dao = new Slot();
									
				List<ContentValues> list = dao.findAll();

				foreach (ContentValues values in list)
				{
					Console.WriteLine("id: " + values.getAsString(Slot.ID) + ", fase: " + values.getAsString("nome") + ", caminho foto: " + values.getAsString(Slot.CAMINHO_FOTO));
				}
				
				dao.close();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}
	}
}
