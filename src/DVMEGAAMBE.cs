/*
 * Declares a class with no state and a constructor that does nothing.
 */
namespace BlueDV
{
	public class DVMEGAAMBE
	{
		public DVMEGAAMBE()
		{
		}
	}
}
