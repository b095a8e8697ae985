/*
 * Drives the app through the text commands of UIApplication.Execute, starting from its storyboard.
 * The main screen shows Idle and a four-row mode picker. A modem frame written through DVMEGA
 * reaches the device while the mode is DSTAR, but a write made in DMR mode does not.
 */
using System.Linq;
using BlueDV;
using Plugin.BLE;
using UIKit;
using Xunit;

namespace Tests
{
	[Collection ("app")]
	public class MainScreenTests
	{
		[Fact]
		public void StartsFromTheStoryboardWithIdleAndTheFourModes ()
		{
			App.Start ();

			string screen = UIApplication.Execute ("show");
			Assert.Contains ("staticStatus UILabel \"Idle\"", screen);
			Assert.Contains ("firstPicker UIPickerView row 0 \"Dgtl. mode [DSTAR]\" of 4", screen);
			UIApplication.Execute ("pick firstPicker 3");
			Assert.Contains ("firstPicker UIPickerView row 3 \"Analog mode [FM]\" of 4", UIApplication.Execute ("show"));
		}

		[Fact]
		public void ModemFrameReachesTheDeviceInDstarModeOnly ()
		{
			var device = App.Start ();
			BlueToothNGv1.connect ();
			information.foundDVMEGA = true;

			information.m_modus = information.MODUS.DMR;
			DVMEGA.write (new byte [] { 0xD1, 0x02 });
			information.m_modus = information.MODUS.DSTAR;
			DVMEGA.write (information.GET_DVMEGA_INFO);

			// Just one "bytes" line is expected: the DMR-mode write of D1-02 adds none, and
			// GET_DVMEGA_INFO arrives as the five bytes shown.
			Assert.Equal (new [] { "device got 5 bytes: E0-05-00-9E-01" }, device.Received.Where (line => line.Contains ("bytes")));
		}
	}
}
