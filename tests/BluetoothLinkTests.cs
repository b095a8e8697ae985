/*
 * Xunit tests drive the app through text commands given to UIApplication.Execute and read its
 * screen back as outlet strings from App.Outlet. App.Start returns a device whose Received list
 * records each line the app sent it, in order. Tests push device reports with "device send" and
 * sleep so the app can take them in before asserting.
 */
using System;
using System.Linq;
using System.Threading;
using Plugin.BLE;
using UIKit;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Xunit runs the classes of one collection one after another, so these tests never overlap
	/// with others that share the app.
	/// </summary>
	[Collection ("app")]
	public class BluetoothLinkTests
	{
		[Fact]
		public void HandshakeReadsTheAnswerAndStaysLinked ()
		{
			App.Start ();
			Assert.Equal ("setupButton UIButton \"Bluetooth is CONNECTING\"", App.Outlet ("setupButton"));
			Assert.Single (CrossBluetoothLE.Current.Adapter.ConnectedDevices);
		}

		[Fact]
		public void ModeSwitchesSendTheirCommands ()
		{
			var device = App.Start ();
			// Each tuple pairs a switch with the numbers it sends on and off, so the last two
			// received lines must be exactly those, in that order.
			foreach (var (name, on, off) in new [] { ("dmrSwitch", 53, 54), ("dstarSwitch", 55, 56), ("fusionSwitch", 51, 52) }) {
				UIApplication.Execute ("switch " + name + " on");
				UIApplication.Execute ("switch " + name + " off");
				Assert.Equal (new [] { "device got: " + on, "device got: " + off }, device.Received.TakeLast (2));
			}
		}

		[Fact]
		public void ReportsAreShown ()
		{
			App.Start ();
			// The 60-character values check that the RXTX label shortens long reports, since the
			// expected text holds only five 1s.
			string rx = "RX: " + new string ('1', 60), tx = " TX: " + new string ('2', 60);
			UIApplication.Execute ("device send [SRCID:1234 DSTID:91 Slot: 2]");
			Thread.Sleep (200);
			UIApplication.Execute ("switch dmrSwitch on");
			UIApplication.Execute ("device send [" + rx + "," + tx + "]");
			Thread.Sleep (200);
			UIApplication.Execute ("switch dmrSwitch off");

			Assert.Equal ("hisDMRid UILabel \"1234\"", App.Outlet ("hisDMRid"));
			Assert.Equal ("hisDMRdest UILabel \"91\"", App.Outlet ("hisDMRdest"));
			Assert.StartsWith ("dynamicStatus UILabel \"Slot: 2 / SRC: 1234 -> DST: 91 (", App.Outlet ("dynamicStatus"));
			Assert.StartsWith ("RXTX UILabel \"R/T: 1,1,1,1,1 / ", App.Outlet ("RXTX"));
			Assert.EndsWith (" Ohm\"", App.Outlet ("RXTX"));

			// After a short report, the switch command returns an empty string and the label shows
			// a single value.
			UIApplication.Execute ("device send [RX: 1111111111111,TX: 2]");
			Thread.Sleep (200);
			Assert.Equal ("", UIApplication.Execute ("switch dmrSwitch on"));
			Assert.Equal ("RXTX UILabel \"R/T: 1 /  Ohm\"", App.Outlet ("RXTX"));
		}

		[Fact]
		public void ConnectionLostClearsTheScreenAndTheButtonLinksAgain ()
		{
			var device = App.Start ();
			UIApplication.Execute ("switch dmrSwitch on");
			UIApplication.Execute ("pick firstPicker 2");
			UIApplication.Execute ("device off");
			App.WaitFor (() => App.Outlet ("setupButton") == "setupButton UIButton \"Bluetooth is Disconnected\"");
			Assert.Equal ("BTImage UIImageView nobt.png", App.Outlet ("BTImage"));
			Assert.Equal ("dmrSwitch UISwitch off", App.Outlet ("dmrSwitch"));
			Assert.StartsWith ("firstPicker UIPickerView row 0 ", App.Outlet ("firstPicker"));
			Assert.Equal ("", UIApplication.Execute ("switch dmrSwitch on"));

			UIApplication.Execute ("tap setupButton");
			var watch = System.Diagnostics.Stopwatch.StartNew ();
			UIApplication.Execute ("show");
			// Showing the screen right after tapping setupButton must not wait for the link to
			// come back.
			Assert.InRange (watch.ElapsedMilliseconds, 0, 1000);
			UIApplication.Execute ("device on");
			Thread.Sleep (5000);
			// Waits until the device has received 99 twice before checking the button text.
			App.WaitFor (() => device.Received.Count (line => line == "device got: 99") == 2);
			Thread.Sleep (1000);
			Assert.Equal ("setupButton UIButton \"Bluetooth is CONNECTING\"", App.Outlet ("setupButton"));
			UIApplication.Execute ("switch dstarSwitch on");
			Assert.Equal ("device got: 55", device.Received.Last ());
		}
	}
}
