// Stand-in for Plugin.BLE (not served by the package registry here), with one simulated radio
// device in place of the Bluetooth LE hardware: it advertises, connects, takes the app's writes on
// the UART's RX characteristic and answers through notifications on its TX characteristic.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions
{
	public enum ScanMode { LowLatency }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
	public class DeviceEventArgs : System.EventArgs
	{
		public IDevice Device { get; set; }
	}

	public class DeviceErrorEventArgs : DeviceEventArgs
	{
	}

	public class CharacteristicUpdatedEventArgs : System.EventArgs
	{
		public ICharacteristic Characteristic { get; set; }
	}
}

namespace Plugin.BLE.Abstractions.Contracts
{
	public interface IAdapter
	{
		ScanMode ScanMode { get; set; }
		int ScanTimeout { get; set; }
		IReadOnlyList<IDevice> ConnectedDevices { get; }
		event EventHandler<DeviceEventArgs> DeviceDiscovered;
		event EventHandler<DeviceEventArgs> DeviceConnected;
		event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
		Task StartScanningForDevicesAsync ();
		Task<IDevice> ConnectToKnownDeviceAsync (Guid deviceGuid);
		Task DisconnectDeviceAsync (IDevice device);
	}

	public interface IDevice
	{
		Guid Id { get; }
		string Name { get; }
		int Rssi { get; }
		Task<bool> UpdateRssiAsync ();
		Task<IService> GetServiceAsync (Guid id);
	}

	public interface IService
	{
		Task<ICharacteristic> GetCharacteristicAsync (Guid id);
	}

	public interface ICharacteristic
	{
		byte [] Value { get; }
		event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
		Task StartUpdatesAsync ();
		Task<bool> WriteAsync (byte [] data);
	}
}

// Named only in using lines of src/.
namespace Plugin.BLE.Abstractions.Extensions { public static class BleExtensions { } }
namespace Plugin.BLE.Abstractions.Exceptions { public static class BleExceptions { } }
namespace Plugin.BLE.iOS { public static class BleIOS { } }

namespace Plugin.BLE
{
	public class CrossBluetoothLE
	{
		public static CrossBluetoothLE Current { get; private set; } = new CrossBluetoothLE ();

		public IAdapter Adapter { get; } = new SimulatedAdapter ();

		/// <summary>A new phone radio and a new device, powered on, as at the program's start.</summary>
		internal static void PowerUp () => Current = new CrossBluetoothLE ();
	}

	/// <summary>The phone's Bluetooth LE adapter, which sees the one simulated device.</summary>
	public class SimulatedAdapter : IAdapter
	{
		public SimulatedDevice Device { get; }

		public SimulatedAdapter () { Device = new SimulatedDevice (this); }

		public ScanMode ScanMode { get; set; }
		public int ScanTimeout { get; set; }
		public IReadOnlyList<IDevice> ConnectedDevices => Device.Connection != null ? new IDevice [] { Device } : new IDevice [0];
		public event EventHandler<DeviceEventArgs> DeviceDiscovered;
		public event EventHandler<DeviceEventArgs> DeviceConnected;
		public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

		/// <summary>Reports the device shortly after the call, from another thread, when it is powered on.</summary>
		public Task StartScanningForDevicesAsync ()
		{
			var scan = new TaskCompletionSource<bool> ();
			Later (50, () => {
				if (Device.PoweredOn)
					DeviceDiscovered?.Invoke (this, new DeviceEventArgs { Device = Device });
				scan.SetResult (true);
			});
			return scan.Task;
		}

		public Task<IDevice> ConnectToKnownDeviceAsync (Guid deviceGuid)
		{
			lock (Device) {
				if (deviceGuid != Device.Id || !Device.PoweredOn)
					return Task.FromException<IDevice> (new InvalidOperationException ("device " + deviceGuid + " is not in range"));
				if (Device.Connection == null) {
					Device.Connection = new SimulatedService (Device);
					Later (0, () => DeviceConnected?.Invoke (this, new DeviceEventArgs { Device = Device }));
				}
			}
			return Task.FromResult<IDevice> (Device);
		}

		public Task DisconnectDeviceAsync (IDevice device)
		{
			lock (Device) Device.Connection = null;
			return Task.CompletedTask;
		}

		internal void ConnectionLost () => Later (0, () => DeviceConnectionLost?.Invoke (this, new DeviceErrorEventArgs { Device = Device }));

		/// <summary>
		/// Runs what the radio does after a delay on a thread of its own, as the radio is on its own
		/// and does not wait for the app's threads.
		/// </summary>
		internal static void Later (int milliseconds, Action action)
		{
			new Thread (() => {
				Thread.Sleep (milliseconds);
				action ();
			}) { IsBackground = true }.Start ();
		}
	}

	/// <summary>
	/// The radio device. Text written to it is taken up to "\r\n" as a command line; each line is
	/// answered with its three switch states. Other bytes are modem frames.
	/// </summary>
	public class SimulatedDevice : IDevice
	{
		public static readonly Guid ServiceId = new Guid ("6E400001-B5A3-F393-E0A9-E50E24DCCA9E");
		public static readonly Guid CharacteristicId = new Guid ("6E400003-B5A3-F393-E0A9-E50E24DCCA9E");
		public static readonly Guid WriteCharacteristicId = new Guid ("6E400002-B5A3-F393-E0A9-E50E24DCCA9E");

		readonly SimulatedAdapter adapter;
		readonly List<string> received = new List<string> ();
		string line = "";
		bool fusion, dmr, dstar;

		internal SimulatedDevice (SimulatedAdapter adapter) { this.adapter = adapter; }

		public Guid Id { get; } = new Guid ("0BD1E5A0-0000-4000-8000-00000000B1DE");
		public string Name => "BlueDV";
		public int Rssi { get; private set; }
		internal bool PoweredOn { get; private set; } = true;
		internal SimulatedService Connection { get; set; }

		/// <summary>What the device printed of what it got, oldest first.</summary>
		public string [] Received {
			get { lock (received) return received.ToArray (); }
		}

		public Task<bool> UpdateRssiAsync ()
		{
			Rssi = -60;
			return Task.FromResult (true);
		}

		public Task<IService> GetServiceAsync (Guid id) => Task.FromResult<IService> (id == ServiceId ? Connection : null);

		internal void PowerOn ()
		{
			lock (this) {
				PoweredOn = true;
				fusion = dmr = dstar = false;
				line = "";
			}
		}

		internal void PowerOff ()
		{
			lock (this) {
				PoweredOn = false;
				if (Connection == null)
					return;
				Connection = null;
			}
			adapter.ConnectionLost ();
		}

		/// <summary>Sends text as one notification, a few ms later, as a radio would.</summary>
		internal void Send (string text)
		{
			var characteristic = Connection?.Characteristic;
			SimulatedAdapter.Later (5, () => characteristic?.Notify (Encoding.ASCII.GetBytes (text)));
		}

		internal void Receive (byte [] data)
		{
			if (!data.All (b => b == '\r' || b == '\n' || (b >= 0x20 && b < 0x7F))) {
				Print ("device got " + data.Length + " bytes: " + BitConverter.ToString (data));
				return;
			}
			line += Encoding.ASCII.GetString (data);
			int end;
			while ((end = line.IndexOf ("\r\n")) >= 0) {
				string command = line.Substring (0, end);
				line = line.Substring (end + 2);
				Print ("device got: " + command);
				switch (command) {
				case "51": fusion = true; break;
				case "52": fusion = false; break;
				case "53": dmr = true; break;
				case "54": dmr = false; break;
				case "55": dstar = true; break;
				case "56": dstar = false; break;
				}
				Send ("FusionSwitch:" + (fusion ? 1 : 0) + " DMRSwitch:" + (dmr ? 1 : 0) + " DSTARSwitch:" + (dstar ? 1 : 0) + "\r\n");
			}
		}

		void Print (string text)
		{
			Console.WriteLine (text);
			lock (received) received.Add (text);
		}
	}

	/// <summary>
	/// The UART service of one connection, with its notify-only TX characteristic and its writable RX
	/// characteristic; a new connection makes new objects.
	/// </summary>
	public class SimulatedService : IService
	{
		internal SimulatedService (SimulatedDevice device)
		{
			Characteristic = new SimulatedCharacteristic (device, false);
			WriteCharacteristic = new SimulatedCharacteristic (device, true);
		}

		internal SimulatedCharacteristic Characteristic { get; }
		internal SimulatedCharacteristic WriteCharacteristic { get; }

		public Task<ICharacteristic> GetCharacteristicAsync (Guid id)
		{
			if (id == SimulatedDevice.WriteCharacteristicId)
				return Task.FromResult<ICharacteristic> (WriteCharacteristic);
			return Task.FromResult<ICharacteristic> (id == SimulatedDevice.CharacteristicId ? Characteristic : null);
		}
	}

	public class SimulatedCharacteristic : ICharacteristic
	{
		readonly SimulatedDevice device;
		readonly bool canWrite;
		bool notifying;

		internal SimulatedCharacteristic (SimulatedDevice device, bool canWrite)
		{
			this.device = device;
			this.canWrite = canWrite;
		}

		public byte [] Value { get; private set; }
		public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

		public Task StartUpdatesAsync ()
		{
			notifying = true;
			return Task.CompletedTask;
		}

		/// <summary>
		/// Throws on the notify-only characteristic, as Plugin.BLE does; false, and nothing reaches the
		/// device, once this connection has ended.
		/// </summary>
		public Task<bool> WriteAsync (byte [] data)
		{
			if (!canWrite)
				throw new InvalidOperationException ("Characteristic does not support write.");
			lock (device) {
				if (device.Connection?.WriteCharacteristic != this)
					return Task.FromResult (false);
				device.Receive (data);
			}
			return Task.FromResult (true);
		}

		internal void Notify (byte [] data)
		{
			lock (this) {
				if (!notifying || device.Connection?.Characteristic != this)
					return;
				Value = data;
				ValueUpdated?.Invoke (this, new CharacteristicUpdatedEventArgs { Characteristic = this });
			}
		}
	}
}
