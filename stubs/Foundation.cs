// Stand-in for Xamarin.iOS Foundation: the registration attributes, NSObject, notifications and
// NSUserDefaults (kept in a file beside the program), with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public string Name { get; }
	}

	[AttributeUsage (AttributeTargets.Property)]
	public class OutletAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class ActionAttribute : Attribute
	{
		public ActionAttribute (string selector) { Selector = selector; }
		public string Selector { get; }
	}

	public class NSObject : IDisposable
	{
		/// <summary>
		/// Does nothing in this stub, whereas Xamarin.iOS releases the native object here.
		/// </summary>
		public void Dispose ()
		{
		}
	}

	public class NSString : NSObject
	{
		readonly string value;
		public NSString (string value) { this.value = value; }
		public override string ToString () => value;
	}

	public class NSDictionary : NSObject
	{
	}

	public class NSIndexPath : NSObject
	{
	}

	public class NSNotification : NSObject
	{
	}

	public class NSNotificationCenter : NSObject
	{
		class Observer : NSObject
		{
			public NSString Name;
			public Action<NSNotification> Handler;
		}

		readonly List<Observer> observers = new List<Observer> ();

		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter ();

		public NSObject AddObserver (NSString name, Action<NSNotification> handler)
		{
			// Handlers are only recorded: nothing in this stub ever calls them, whereas the real
			// center calls each one when a notification of its name is posted.
			var observer = new Observer { Name = name, Handler = handler };
			lock (observers) observers.Add (observer);
			return observer;
		}

		public void RemoveObserver (NSObject observer)
		{
			lock (observers) observers.Remove (observer as Observer);
		}
	}

	/// <summary>The app's stored defaults, kept in NSUserDefaults.json beside the program.</summary>
	public class NSUserDefaults : NSObject
	{
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "NSUserDefaults.json");
		readonly Dictionary<string, object> values;

		NSUserDefaults ()
		{
			values = File.Exists (file)
				? JsonConvert.DeserializeObject<Dictionary<string, object>> (File.ReadAllText (file))
				: new Dictionary<string, object> ();
		}

		public static NSUserDefaults StandardUserDefaults { get; } = new NSUserDefaults ();

		public void SetString (string value, string defaultName) => Set (defaultName, value);
		public void SetBool (bool value, string defaultName) => Set (defaultName, value);
		public void SetInt (nint value, string defaultName) => Set (defaultName, (long)value);

		public string StringForKey (string defaultName) => Get (defaultName) as string;
		public bool BoolForKey (string defaultName) => Get (defaultName) is bool value && value;

		object Get (string key)
		{
			lock (values) return values.TryGetValue (key, out var value) ? value : null;
		}

		void Set (string key, object value)
		{
			lock (values) {
				values [key] = value;
				File.WriteAllText (file, JsonConvert.SerializeObject (values));
			}
		}
	}
}
