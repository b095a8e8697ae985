// Stand-in for Xamarin.iOS CoreGraphics and CoreFoundation (geometry and dispatch queues), and the
// frameworks that src/ only names in using lines.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;

namespace CoreGraphics
{
	public struct CGPoint
	{
		public CGPoint (double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
	}

	public struct CGRect
	{
		public CGRect (double x, double y, double width, double height)
		{
			X = x; Y = y; Width = width; Height = height;
		}

		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double Top => Y;
		public CGPoint Location => new CGPoint (X, Y);

		public static implicit operator CGRect (RectangleF rect) => new CGRect (rect.X, rect.Y, rect.Width, rect.Height);
	}
}

namespace CoreFoundation
{
	/// <summary>
	/// MainQueue runs its work in order on the host's main-loop thread; DefaultGlobalQueue runs it
	/// on the thread pool.
	/// </summary>
	public class DispatchQueue
	{
		readonly BlockingCollection<Action> work;

		DispatchQueue (BlockingCollection<Action> work) { this.work = work; }

		public static DispatchQueue MainQueue { get; } = new DispatchQueue (new BlockingCollection<Action> ());
		public static DispatchQueue DefaultGlobalQueue { get; } = new DispatchQueue (null);

		public void DispatchAsync (Action action)
		{
			if (work == null)
				ThreadPool.QueueUserWorkItem (_ => action ());
			else
				work.Add (action);
		}

		/// <summary>The main loop: runs the main queue's work, one item after another, for ever.</summary>
		internal static void RunMainLoop ()
		{
			foreach (var action in MainQueue.work.GetConsumingEnumerable ()) {
				try {
					action ();
				} catch (Exception e) {
					Console.WriteLine (e);
				}
			}
		}
	}
}

// Named only in using lines of src/.
namespace CoreMedia { public static class CoreMediaFramework { } }
namespace CoreLocation { public static class CoreLocationFramework { } }
namespace AVFoundation { public static class AVFoundationFramework { } }
namespace Security { public static class SecurityFramework { } }
namespace CoreAnimation { public static class CoreAnimationFramework { } }
namespace CoreBluetooth { public static class CoreBluetoothFramework { } }
namespace ObjCRuntime { public static class ObjCRuntimeFramework { } }
