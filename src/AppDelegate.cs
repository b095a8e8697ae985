/*
 * Serves as the app delegate that the host finds by its registered name; at launch it calls
 * saveSettings.applyConfigVariables, then reports success.
 */
using Foundation;
using UIKit;

namespace BlueDV
{
	[Register ("AppDelegate")]
	public class AppDelegate : UIApplicationDelegate
	{
		public override bool FinishedLaunching (UIApplication application, NSDictionary launchOptions)
		{
			saveSettings.applyConfigVariables ();
			return true;
		}
	}
}
