/*
 * Empty class with a no-argument constructor and no state.
 */
namespace maracatuxsqlite
{
	class MainClass
	{
		public MainClass()
		{

		}
	}
}
