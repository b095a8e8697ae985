// Stand-in for the iOS host: UIApplication.Main starts the app delegate, loads the storyboard named
// in Info.plist, shows its initial controller and runs the main loop, which takes typed commands
// from standard input in place of touches (see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using CoreFoundation;
using Foundation;
using Plugin.BLE;

namespace UIKit
{
	public class UIApplication : UIResponder
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static Thread mainLoop;
		static Assembly app;
		static XDocument storyboard;
		static UIViewController shown;

		public static UIApplication SharedApplication { get; } = new UIApplication ();

		public UIWindow KeyWindow { get; private set; } = new UIWindow ();

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Main (string [] args, string principalClassName, string delegateClassName)
		{
			// Unlike the real UIApplication.Main, which uses principalClassName to create the
			// application object and does not return, this one ignores args and principalClassName
			// and returns once Run meets "quit" or the end of standard input.
			Launch (Assembly.GetCallingAssembly (), delegateClassName);
			Run (Console.In);
		}

		/// <summary>
		/// Starts the app of the given assembly: its delegate, then the initial controller of the
		/// storyboard that Info.plist names, shown on a new window, with a new simulated device.
		/// </summary>
		public static UIViewController Launch (Assembly appAssembly, string delegateClassName)
		{
			if (mainLoop == null) {
				mainLoop = new Thread (DispatchQueue.RunMainLoop) { IsBackground = true, Name = "main loop" };
				mainLoop.Start ();
			}
			return OnMain (() => {
				app = appAssembly;
				CrossBluetoothLE.PowerUp ();
				SharedApplication.KeyWindow = new UIWindow ();
				var appDelegate = (UIApplicationDelegate)Activator.CreateInstance (Registered (delegateClassName));
				appDelegate.FinishedLaunching (SharedApplication, null);
				var plist = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Info.plist"));
				var key = plist.Descendants ("key").First (k => k.Value == "UIMainStoryboardFile");
				storyboard = XDocument.Load (Path.Combine (AppContext.BaseDirectory, ((XElement)key.NextNode).Value + ".storyboard"));
				string initial = storyboard.Root.Attribute ("initialViewController").Value;
				return Show (storyboard.Descendants ("viewController").First (c => (string)c.Attribute ("id") == initial));
			});
		}

		/// <summary>Runs typed commands, one a line, until "quit" or the end of the input.</summary>
		public static void Run (TextReader input)
		{
			string line;
			while ((line = input.ReadLine ()) != null && line.Trim () != "quit") {
				line = line.Trim ();
				if (line.StartsWith ("wait ", StringComparison.Ordinal))
					Thread.Sleep (int.Parse (line.Substring (5)));
				else if (line.Length > 0 && Execute (line) is string output && output.Length > 0)
					Console.WriteLine (output);
			}
		}

		/// <summary>Runs one typed command on the main loop and returns what it prints.</summary>
		public static string Execute (string line)
		{
			try {
				return OnMain (() => Command (line));
			} catch (Exception e) {
				return (e is TargetInvocationException ? e.InnerException : e).ToString ();
			}
		}

		static T OnMain<T> (Func<T> work)
		{
			var done = new TaskCompletionSource<T> ();
			DispatchQueue.MainQueue.DispatchAsync (() => {
				try {
					done.SetResult (work ());
				} catch (Exception e) {
					done.SetException (e);
				}
			});
			return done.Task.GetAwaiter ().GetResult ();
		}

		static string Command (string line)
		{
			string [] words = line.Split (new [] { ' ' }, 3);
			string name = words.Length > 1 ? words [1] : "";
			string rest = words.Length > 2 ? words [2] : "";
			var device = ((SimulatedAdapter)CrossBluetoothLE.Current.Adapter).Device;
			switch (words [0]) {
			case "show":
				return string.Join (Environment.NewLine, shown.GetType ().GetProperties (Members)
					.Where (p => p.IsDefined (typeof (OutletAttribute)))
					.Select (p => Describe (p.Name, (UIView)p.GetValue (shown))));
			case "tap":
				Outlet<UIButton> (name).SendTouchUpInside ();
				return "";
			case "switch":
				var control = Outlet<UISwitch> (name);
				control.On = rest == "on";
				control.SendValueChanged ();
				return "";
			case "pick":
				var picker = Outlet<UIPickerView> (name);
				picker.Select (int.Parse (rest), 0, false);
				picker.Model?.Selected (picker, int.Parse (rest), 0);
				return "";
			case "type":
				Outlet<UITextField> (name).Text = rest;
				return "";
			case "open":
				Show (storyboard.Descendants ("viewController").First (c => (string)c.Attribute ("customClass") == name));
				return "";
			case "device":
				if (name == "on")
					device.PowerOn ();
				else if (name == "off")
					device.PowerOff ();
				else if (name == "send")
					device.Send (rest);
				else
					return "device on|off|send TEXT";
				return "";
			}
			return "commands: show, tap NAME, switch NAME on|off, pick NAME ROW, type NAME TEXT, open CLASS, wait MS, device on|off|send TEXT, quit";
		}

		static string Describe (string name, UIView view)
		{
			if (view == null)
				return name + " -";
			return (name + " " + view.GetType ().Name + " " + view.State).TrimEnd () + (view.Hidden ? " hidden" : "");
		}

		static T Outlet<T> (string name) where T : UIView
		{
			var property = shown.GetType ().GetProperty (name, Members);
			if (property?.GetValue (shown) is T view)
				return view;
			throw new ArgumentException (shown.GetType ().Name + " has no " + typeof (T).Name + " outlet " + name);
		}

		static Type Registered (string name)
		{
			return app.GetTypes ().First (t => t.GetCustomAttribute<RegisterAttribute> ()?.Name == name);
		}

		/// <summary>Creates a scene's controller, its views, outlets and actions, loads it and shows it.</summary>
		static UIViewController Show (XElement scene)
		{
			var type = Registered ((string)scene.Attribute ("customClass"));
			// Every controller gets a zero handle through its IntPtr constructor, whereas the real
			// storyboard loader passes the handle of the native controller it decoded.
			var controller = (UIViewController)Activator.CreateInstance (type, new object [] { IntPtr.Zero });
			var views = new Dictionary<string, UIView> ();
			var root = scene.Element ("view");
			controller.View = root != null ? CreateView (root, controller, views) : new UIView ();
			foreach (var outlet in scene.Elements ("connections").Elements ("outlet"))
				type.GetProperty ((string)outlet.Attribute ("property"), Members).SetValue (controller, views [(string)outlet.Attribute ("destination")]);
			SharedApplication.KeyWindow.AddSubview (controller.View);
			shown = controller;
			// Called after the view is already in the window, whereas on iOS ViewDidLoad runs when
			// the view is loaded, before it joins a window.
			controller.ViewDidLoad ();
			return controller;
		}

		static UIView CreateView (XElement element, UIViewController controller, Dictionary<string, UIView> views)
		{
			string text = (string)element.Attribute ("text");
			UIView view;
			switch (element.Name.LocalName) {
			// Only these kinds get their own class, and only the text, on, image, title, hidden
			// and id attributes are read; the storyboard's frames, colours, fonts and layout are
			// dropped, though the real loader applies them.
			case "label": view = new UILabel { Text = text }; break;
			case "textField": view = new UITextField { Text = text }; break;
			case "switch": view = new UISwitch { On = (string)element.Attribute ("on") == "YES" }; break;
			case "pickerView": view = new UIPickerView (); break;
			case "imageView": view = new UIImageView { Image = element.Attribute ("image") != null ? UIImage.FromFile ((string)element.Attribute ("image")) : null }; break;
			case "tableView": view = new UITableView (); break;
			case "button":
				var button = new UIButton ();
				var normal = element.Elements ("state").FirstOrDefault (s => (string)s.Attribute ("key") == "normal");
				button.SetTitle ((string)normal?.Attribute ("title"), UIControlState.Normal);
				view = button;
				break;
			default: view = new UIView (); break;
			}
			view.Hidden = (string)element.Attribute ("hidden") == "YES";
			views [(string)element.Attribute ("id")] = view;
			foreach (var child in element.Elements ("subviews").Elements ())
				view.AddSubview (CreateView (child, controller, views));
			foreach (var action in element.Elements ("connections").Elements ("action")) {
				var method = controller.GetType ().GetMethods (Members)
					.First (m => m.GetCustomAttribute<ActionAttribute> ()?.Selector == (string)action.Attribute ("selector"));
				EventHandler handler = (sender, e) => method.Invoke (controller, new [] { sender });
				if ((string)action.Attribute ("eventType") == "valueChanged")
					((UIControl)view).ValueChanged += handler;
				else
					((UIControl)view).TouchUpInside += handler;
			}
			return view;
		}
	}
}
