/*
 * Tests that Save on the setup screens stores each typed field in NSUserDefaults under its key and
 * shows it again when the screen reopens. Saved general settings are applied to information when
 * saved and again at start.
 */
using BlueDV;
using Foundation;
using UIKit;
using Xunit;

namespace Tests
{
	[Collection ("app")]
	public class SettingsTests
	{
		[Theory]
		[InlineData ("generalSetupViewController", "mycallinput", "Call")]
		[InlineData ("DMRSetupViewController", "dmrplusHostnameImput", "DMRPlusMaster")]
		[InlineData ("SetupControler", "DMRpasswordInputField", "BMDMRMasterPassword")]
		public void SaveKeepsTheFieldAndTheScreenShowsItAgain (string screen, string field, string key)
		{
			App.Start ();
			// TickCount makes the text differ between runs, so a value left in the defaults by an
			// earlier run cannot satisfy the assertions.
			string text = "T" + System.Environment.TickCount;
			UIApplication.Execute ("open " + screen);
			UIApplication.Execute ("type " + field + " " + text);
			Assert.Equal ("", UIApplication.Execute ("tap SaveButton"));

			Assert.Equal (text, NSUserDefaults.StandardUserDefaults.StringForKey (key));
			UIApplication.Execute ("open " + screen);
			Assert.Equal (field + " UITextField \"" + text + "\"", App.Outlet (field));
		}

		[Fact]
		public void SaveAppliesTheValuesAnEmptyFieldSavesAsEmptyAndTheStartAppliesThemAgain ()
		{
			App.Start ();
			UIApplication.Execute ("open generalSetupViewController");
			UIApplication.Execute ("type DMRID 2041234");
			// Typing with no text leaves the field empty, and that must be saved as an empty
			// string.
			UIApplication.Execute ("type locatorInput");
			UIApplication.Execute ("switch RunInBackgroundSwitch on");
			Assert.Equal ("", UIApplication.Execute ("tap SaveButton"));

			Assert.Equal ("2041234", information.myDMRID);
			Assert.Equal ("", information.myQTHlocation);
			Assert.True (information.myRunInBackground);
			Assert.Equal ("", NSUserDefaults.StandardUserDefaults.StringForKey ("Locator"));
			Assert.True (NSUserDefaults.StandardUserDefaults.BoolForKey ("RunInBackground"));

			// Clearing the value before the second start shows that start reloads it from the
			// stored defaults.
			information.myDMRID = null;
			App.Start ();
			Assert.Equal ("2041234", information.myDMRID);
		}
	}
}
