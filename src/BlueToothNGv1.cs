using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Extensions;
using Plugin.BLE.Abstractions.Exceptions;

namespace BlueDV
{
	/// <summary>
	/// Static entry points for the Bluetooth LE link through Plugin.BLE; callers need no instance.
	/// </summary>
	public class BlueToothNGv1
	{
		public BlueToothNGv1()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void connect()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void disconnect()
		{
		}
	}
}
