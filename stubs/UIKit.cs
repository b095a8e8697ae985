// Stand-in for Xamarin.iOS UIKit: the views, controls and controllers that src/ uses, holding their
// state so that the host can show it and raise their events. Nothing is drawn.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public enum UIControlState { Normal }

	public enum UITextAlignment { Left, Center, Right }

	public class UIColor : NSObject
	{
		/// <summary>
		/// These colours carry no colour values and differ only as objects, unlike UIKit's, which
		/// hold their components.
		/// </summary>
		public static UIColor Yellow { get; } = new UIColor ();
		public static UIColor Black { get; } = new UIColor ();
		public static UIColor LightGray { get; } = new UIColor ();
	}

	public class UIFont : NSObject
	{
		public UIFont (double size) { PointSize = size; }
		public double PointSize { get; }
		public UIFont WithSize (double size) => new UIFont (size);
	}

	public class UIImage : NSObject
	{
		UIImage (string file) { FileName = file; }
		internal string FileName { get; }

		/// <summary>Null for a file that does not exist beside the program, as on iOS.</summary>
		public static UIImage FromFile (string filename)
		{
			return System.IO.File.Exists (System.IO.Path.Combine (AppContext.BaseDirectory, filename)) ? new UIImage (filename) : null;
		}
	}

	public static class UIKeyboard
	{
		public static NSString WillShowNotification { get; } = new NSString ("UIKeyboardWillShowNotification");
		public static NSString WillHideNotification { get; } = new NSString ("UIKeyboardWillHideNotification");
	}

	public class UIGestureRecognizer : NSObject
	{
	}

	public class UIResponder : NSObject
	{
		/// <summary>
		/// Always false in this stub, unlike UIKit, where a focused view such as an editing text
		/// field returns true.
		/// </summary>
		public virtual bool IsFirstResponder => false;
	}

	public class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView> ();

		public UIView () { }
		public UIView (CGRect frame) { Frame = frame; }

		public CGRect Frame { get; set; }
		public bool Hidden { get; set; }
		public UIColor BackgroundColor { get; set; }
		public UIView Superview { get; private set; }
		public UIView [] Subviews => subviews.ToArray ();

		public void AddSubview (UIView view)
		{
			view.Superview?.subviews.Remove (view);
			view.Superview = this;
			subviews.Add (view);
		}

		public CGPoint ConvertPointToView (CGPoint point, UIView view)
		{
			// Adds each frame origin up this view's chain and subtracts each one up the target's
			// chain, ignoring bounds and transforms as UIKit does not; for example, (5, 5) in a
			// view framed at (10, 20) on a window becomes (15, 25) in the window.
			for (var v = this; v != null; v = v.Superview)
				point = new CGPoint (point.X + v.Frame.X, point.Y + v.Frame.Y);
			for (var v = view; v != null; v = v.Superview)
				point = new CGPoint (point.X - v.Frame.X, point.Y - v.Frame.Y);
			return point;
		}

		/// <summary>Nothing is drawn in this host, so there is nothing to mark.</summary>
		public void SetNeedsDisplay ()
		{
		}

		/// <summary>What the host's show command prints of this view's state.</summary>
		internal virtual string State => "";

		internal static string Quote (string text) => "\"" + text?.Replace ("\r", "\\r").Replace ("\n", "\\n") + "\"";
	}

	public class UIWindow : UIView
	{
	}

	public class UILabel : UIView
	{
		public UILabel () { }
		public UILabel (CGRect frame) : base (frame) { }

		public string Text { get; set; }
		public UIColor TextColor { get; set; }
		public UIFont Font { get; set; } = new UIFont (17);
		public nint Lines { get; set; } = 1;
		public UITextAlignment TextAlignment { get; set; }
		internal override string State => Quote (Text);
	}

	public class UIImageView : UIView
	{
		public UIImage Image { get; set; }
		internal override string State => Image?.FileName ?? "no image";
	}

	public class UIControl : UIView
	{
		public UIControl () { }
		public UIControl (CGRect frame) : base (frame) { }

		public event EventHandler TouchUpInside;
		public event EventHandler ValueChanged;

		internal void SendTouchUpInside () => TouchUpInside?.Invoke (this, EventArgs.Empty);
		internal void SendValueChanged () => ValueChanged?.Invoke (this, EventArgs.Empty);
	}

	public class UIButton : UIControl
	{
		readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string> ();
		readonly Dictionary<UIControlState, UIColor> titleColors = new Dictionary<UIControlState, UIColor> ();

		public UIButton () { }
		public UIButton (CGRect frame) : base (frame) { }

		public void SetTitle (string title, UIControlState forState) => titles [forState] = title;
		public string Title (UIControlState state) => titles.TryGetValue (state, out var title) ? title : null;
		public void SetTitleColor (UIColor color, UIControlState forState) => titleColors [forState] = color;
		internal override string State => Quote (Title (UIControlState.Normal));
	}

	public class UISwitch : UIControl
	{
		public UISwitch () { }
		public UISwitch (CGRect frame) : base (frame) { }

		public bool On { get; set; }

		/// <summary>As on iOS, setting the state from code raises no ValueChanged.</summary>
		public void SetState (bool newState, bool animated) => On = newState;
		internal override string State => On ? "on" : "off";
	}

	public class UITextField : UIControl
	{
		string text = "";

		/// <summary>As on iOS, an empty field holds "", also after null is set.</summary>
		public string Text { get => text; set => text = value ?? ""; }
		internal override string State => Quote (Text);
	}

	public class UIPickerViewModel : NSObject
	{
		public virtual nint GetComponentCount (UIPickerView pickerView) => 0;
		public virtual nint GetRowsInComponent (UIPickerView pickerView, nint component) => 0;
		public virtual string GetTitle (UIPickerView pickerView, nint row, nint component) => null;
		public virtual void Selected (UIPickerView pickerView, nint row, nint component) { }
	}

	public class UIPickerView : UIView
	{
		readonly Dictionary<nint, nint> selectedRows = new Dictionary<nint, nint> ();

		public UIPickerViewModel Model { get; set; }
		public bool ShowSelectionIndicator { get; set; }

		/// <summary>As on iOS, selecting from code does not call the model's Selected.</summary>
		public void Select (nint row, nint component, bool animated) => selectedRows [component] = row;
		internal nint SelectedRowInComponent (nint component) => selectedRows.TryGetValue (component, out var row) ? row : 0;

		internal override string State {
			get {
				if (Model == null || Model.GetComponentCount (this) == 0)
					return "no rows";
				nint row = SelectedRowInComponent (0);
				return "row " + row + " " + Quote (Model.GetTitle (this, row, 0)) + " of " + Model.GetRowsInComponent (this, 0);
			}
		}
	}

	public class UITableView : UIView
	{
	}

	public class UITableViewSource : NSObject
	{
		public virtual void RowSelected (UITableView tableView, NSIndexPath indexPath) { }
	}

	public class UIViewController : UIResponder
	{
		public UIViewController () { }
		/// <summary>
		/// The handle is ignored here; in Xamarin.iOS it wraps an existing native controller.
		/// </summary>
		public UIViewController (IntPtr handle) { }

		/// <summary>
		/// A plain property that stays null until it is set, whereas UIKit loads the view on first
		/// access and then calls ViewDidLoad.
		/// </summary>
		public UIView View { get; set; }

		public virtual void ViewDidLoad () { }
		public virtual void ViewWillDisappear (bool animated) { }
		public virtual void DidReceiveMemoryWarning () { }
	}

	public class UIApplicationDelegate : UIResponder
	{
		public virtual bool FinishedLaunching (UIApplication application, NSDictionary launchOptions) => true;
	}
}
