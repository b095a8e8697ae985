/*
 * Declares AccessoryCell as an empty public class with no members or base class.
 */
namespace BlueDV
{
	public class AccessoryCell
	{
	}
}
