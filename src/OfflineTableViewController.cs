/*
 * Declares OfflineTableViewController as an empty public class with no members.
 */
namespace BlueDV
{
	public class OfflineTableViewController
	{
	}
}
