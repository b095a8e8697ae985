using System;
using System.Linq;
using System.Threading;
using BlueDV;
using Plugin.BLE;
using UIKit;
using Xunit;

namespace Tests
{
	/// <summary>The app, the simulated device and information are shared static state.</summary>
	[CollectionDefinition ("app")]
	public class AppCollection
	{
	}

	static class App
	{
		/// <summary>
		/// Starts the app as the program does and waits until its handshake with the new simulated
		/// device is over, so that no controller of an earlier test is still linking.
		/// </summary>
		public static SimulatedDevice Start ()
		{
			UIApplication.Launch (typeof (AppDelegate).Assembly, "AppDelegate");
			var device = ((SimulatedAdapter)CrossBluetoothLE.Current.Adapter).Device;
			WaitFor (() => device.Received.Contains ("device got: 99"));
			Thread.Sleep (500);
			return device;
		}

		public static void WaitFor (Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition (); i++)
				Thread.Sleep (50);
			Assert.True (condition ());
		}

		/// <summary>The show line of one outlet of the shown screen.</summary>
		public static string Outlet (string name)
		{
			return UIApplication.Execute ("show").Split (Environment.NewLine).First (line => line.StartsWith (name + " "));
		}
	}
}
