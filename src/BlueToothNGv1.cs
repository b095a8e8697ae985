/*
 * Finds a Bluetooth LE peripheral advertised under the name BlueDV and writes byte buffers to one
 * of its characteristics. connect blocks on each async step in turn: scan, connect, look up the
 * service, look up the characteristic, then set isConnected. WriteBuffer writes to the
 * characteristic that connect stored. Every field is static, so the whole process shares one
 * connection.
 */
using System;
using System.Threading.Tasks;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Extensions;
using Plugin.BLE.Abstractions.Exceptions;

namespace BlueDV
{
	public class BlueToothNGv1
	{
		private static IAdapter adapter;
		private static IDevice device;
		private static ICharacteristic characteristic;
		public static bool isConnected;

		public BlueToothNGv1()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void connect()
		{
			adapter = CrossBluetoothLE.Current.Adapter;
			device = null;
			// Keeps the last matching device seen during the scan; the handler is detached right
			// after scanning, so later scans do not overwrite device.
			EventHandler<DeviceEventArgs> discovered = (sender, e) =>
			{
				if (e.Device.Name == "BlueDV")
				{
					device = e.Device;
				}
			};
			adapter.DeviceDiscovered += discovered;
			adapter.StartScanningForDevicesAsync().GetAwaiter().GetResult();
			adapter.DeviceDiscovered -= discovered;
			// If no device matched, connect returns and leaves isConnected as it was.
			if (device == null) return;
			adapter.ConnectToKnownDeviceAsync(device.Id).GetAwaiter().GetResult();
			var service = device.GetServiceAsync(new Guid("{6E400001-B5A3-F393-E0A9-E50E24DCCA9E}")).GetAwaiter().GetResult();
			characteristic = service.GetCharacteristicAsync(new Guid("{6E400002-B5A3-F393-E0A9-E50E24DCCA9E}")).GetAwaiter().GetResult();
			isConnected = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void disconnect()
		{
			isConnected = false;
			if (adapter != null && device != null)
			{
				adapter.DisconnectDeviceAsync(device).GetAwaiter().GetResult();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static async Task WriteBuffer(byte[] buffer)
		{
			// connect must have succeeded first, since characteristic is assigned only there.
			await characteristic.WriteAsync(buffer);
		}
	}
}
