using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Threading;
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using CoreBluetooth;
using CoreGraphics;
using System.Threading.Tasks;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions;
using Plugin.BLE.iOS;
using Foundation;
using UIKit;
using CoreFoundation;
using System.Runtime.CompilerServices;
namespace BlueDV
{
	[Register ("ViewController")]
	public partial class ViewController : UIViewController
	{
		private IAdapter adapter;
		private IDevice device;
		ICharacteristic characteristic;
		ICharacteristic writeCharacteristic;
		private bool running;
		private bool local_busy=false;
		private NSObject _keyboardObserverShow;
		private NSObject _keyboardObserverHide;
		private bool PowerOn;
		private bool SquelchOpen;
		private bool TXon;
		private bool FUSIONsq;
		private bool lastwasFUSIONsq;
		private int current_mode;
		private string DSTARreflector;
		private string DMRreflector;
		private string YSFreflector;
		private int remoteid;
		private int remoteslot;
		private string base1;
		private string base2;
		private string[] separators = { "\r\n" };
		private int cnt=0;
		private int BlueConnected=0;
		private int bluetooth_working = 0;
		private int BlueTimeout = 0;
		private string outp;
		private System.Timers.Timer btTimer0;
		private System.Timers.Timer btTimer1;
		private System.Timers.Timer btTimer;
		private System.Timers.Timer actionTimer;
		private string command;
		private bool deviceConnectedHandled;
		private bool connectionLostHandled;

		public ViewController (IntPtr handle) : base (handle)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void turnFusionswitch(bool value)
		{

			Console.WriteLine("FusionSwitch" + value.ToString());
			if (value)
			{
				fusionSwitch.SetState(true, true);
			}
			else
			{
				fusionSwitch.SetState(false, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void turnDSTARswitch(bool value)
		{
			if (value)
			{
				dstarSwitch.SetState(true, true);
			}
			else
			{
				dstarSwitch.SetState(false, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void clearScreen()
		{
			staticStatus.Text = "";
			dynamicStatus.Text = "";
			dynLastReflector.Text = "";
			staticName.Text = "";
			staticFirmware.Text = "";
			Firmware.Text = "";
			staticName.Text = "";
			staticFusion.Text = "";
			staticFreq.Text = "";
			frequency.Text = "";
			staticDMRmaster.Text = "";
			staticDMRID.Text = "";
			staticLastref.Text = "";
			staticName.Text = "";
			Firmware.Text = "";
			RXTX.Text = "";
			BER.Text = "";
			hisCall.Text = "";
			hisName.Text = "";
			hisDMRid.Text = "";
			hisDMRdest.Text = "";
			fusionSwitch.SetState(false, true);
			dstarSwitch.SetState(false, true);
			dmrSwitch.SetState(false, true);
			selectedPicker(firstPicker, 0, 0);
			staticCall.Hidden = true;
			staticName.Hidden = true;
			hisCall.Hidden = true;
			hisName.Hidden = true;
			staticFirmware.Hidden = true;
			staticDMRmaster.Hidden = true;
			staticDMRID.Hidden = true;
			staticLastref.Hidden = true;
			staticFreq.Hidden = true;
			staticFusion.Hidden = true;
			staticDMRmaster.Hidden = true;
			DMRlabel.Hidden = true;
			Firmware.Hidden = true;
			dmrmaster.Hidden = true;
			frequency.Hidden = true;
			DSTARstatic.Hidden = true;
			UIImage blueImage = UIImage.FromFile("bluedv3.png");
			statusScreen.Image = blueImage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void disconnect()
		{
			if (local_busy == true) return;
			local_busy = true;
			if (setupButton.Title(UIControlState.Normal) != "Bluetooth is Disconnected")
			{
				clearScreen();
				setupButton.SetTitle("Disconnected", UIControlState.Normal); setupButton.SetTitle("Bluetooth is Disconnected", UIControlState.Normal);
				dynamicStatus.Text = ""; staticStatus.Text = "Idle";
				BTImage.Image = UIImage.FromFile("nobt.png");
				if (actionTimer != null) {
					if (actionTimer.Enabled == true) {
						actionTimer.Stop();
					}
				}
				if (btTimer0 != null) {
					if (btTimer0.Enabled == true) {
						btTimer0.Stop();
					}
				}
				if (btTimer1 != null) {
					if (btTimer1.Enabled == true) {
						btTimer1.Stop();
					}
				}
				if (btTimer != null) {
					if (btTimer.Enabled == true) {
						btTimer.Stop();
					}
				}
				BlueConnected = 0;
				running = false;
			}
			local_busy = false;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connect()
		{
			if (local_busy == true) return;
			local_busy = true;
			commandChar("99");
			string teststring="";
			cnt = 0;
			while (cnt<50)
			{
				teststring=inputChar();
				if (teststring.Contains("FusionSwitch:"))
				{
					break;
				}
				Thread.Sleep(10);
				cnt=cnt+1;
			}
			if (teststring.Contains("FusionSwitch:"))
			{
				local_busy = false;
				BlueConnected = 1;
				ScanForBLEDevices();
			}
			else
			{
				local_busy = false;
				disconnect();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override async void ViewDidLoad ()
		{
			base.ViewDidLoad ();

			DSTARstatic.Hidden = true;
			DSTARstatic = new UILabel(new RectangleF(105, 350, 150, 40));
			View.AddSubview(DSTARstatic);

			dstarSwitch.Hidden = true;
			dstarSwitch = new UISwitch(new RectangleF(125, 355, 100, 50));
			dstarSwitch.ValueChanged += (sender, e) => DSTARswitch((UISwitch)sender);
			View.AddSubview(dstarSwitch);


			dmrSwitch.Hidden = true;
			dmrSwitch = new UISwitch(new RectangleF(275, 355, 100, 50));
			dmrSwitch.ValueChanged += (sender, e) => DMRswitch((UISwitch)sender);
			View.AddSubview(dmrSwitch);

			fusionSwitch.Hidden = true;
			fusionSwitch = new UISwitch(new RectangleF(275, 405, 100, 50));
			fusionSwitch.ValueChanged += (sender, e) => FusionSwitch((UISwitch)sender);
			View.AddSubview(fusionSwitch);

			hisCall.Hidden = true;
			hisCall.Lines = 1;
			hisCall.TextColor = UIColor.Yellow;
			hisCall = new UILabel(new RectangleF(110, 945, 150, 50));
			hisCall.Font = hisCall.Font.WithSize(45);
			View.AddSubview(hisCall);

			hisDMRid.Hidden = true;
			hisDMRid.Lines = 1;
			hisDMRid.TextColor = UIColor.Yellow;
			hisDMRid = new UILabel(new RectangleF(110, 995, 150, 50));
			hisDMRid.Font = hisDMRid.Font.WithSize(45);
			View.AddSubview(hisDMRid);

			hisDMRdest.Hidden = true;
			hisDMRdest.Lines = 1;
			hisDMRdest.TextColor = UIColor.Yellow;
			hisDMRdest = new UILabel(new RectangleF(110, 1045, 150, 50));
			hisDMRdest.Font = hisDMRdest.Font.WithSize(45);
			View.AddSubview(hisDMRdest);

			hisName.Hidden = true;
			hisName.TextColor = UIColor.Yellow;
			hisName.Lines = 1;
			hisName = new UILabel(new RectangleF(275, 945, 350, 50));
			View.AddSubview(hisName);

			linkButton.Hidden = true;

			unlinkButton.Hidden = true;
			linkButton = new UIButton(new RectangleF(100, 1245, 200, 50));
			unlinkButton = new UIButton(new RectangleF(300, 1245, 200, 50));
			linkButton.TouchUpInside += (sender, e) => LinkButton_TouchUpInside((UIButton)sender);
			unlinkButton.TouchUpInside += (sender, e) => UnlinkButton_TouchUpInside((UIButton)sender);
			View.AddSubview(linkButton);
			View.AddSubview(unlinkButton);

			staticCall.Hidden = true;
			staticCall = new UILabel(new RectangleF(10, 240, 150, 50));
			View.AddSubview(staticCall);

			staticName.Hidden = true;
			staticName.TextColor = UIColor.Yellow;
			staticName = new UILabel(new RectangleF(200, 240, 350, 50));
			View.AddSubview(staticName);

			staticFirmware.Hidden = true;
			staticFirmware = new UILabel(new RectangleF(10, 280, 150, 50));
			View.AddSubview(staticFirmware);

			Firmware.Hidden = true;
			Firmware = new UILabel(new RectangleF(200, 280, 150, 50));
			View.AddSubview(Firmware);

			staticDMRmaster.Hidden = true;
			staticDMRmaster = new UILabel(new RectangleF(10, 320, 150, 50));
			View.AddSubview(staticDMRmaster);

			dmrmaster.Hidden = true;
			dmrmaster = new UILabel(new RectangleF(200, 320, 150, 50));
			dmrmaster.Font = dmrmaster.Font.WithSize(18);
			View.AddSubview(dmrmaster);

			staticDMRID.Hidden = true;
			staticDMRID = new UILabel(new RectangleF(10, 360, 150, 50));
			View.AddSubview(staticDMRID);

			staticLastref.Hidden = true;
			staticLastref = new UILabel(new RectangleF(10, 495, 350, 50));
			View.AddSubview(staticLastref);

			dynLastReflector.Hidden = true;
			dynLastReflector.TextColor = UIColor.Yellow;
			dynLastReflector = new UILabel(new RectangleF(10, 545, 450, 50));
			View.AddSubview(dynLastReflector);

			staticFreq.Hidden = true;
			staticFreq = new UILabel(new RectangleF(10, 400, 150, 50));
			View.AddSubview(staticFreq);

			frequency.Hidden = true;
			frequency = new UILabel(new RectangleF(200, 400, 150, 50));
			View.AddSubview(frequency);

			staticFusion.Hidden = true;
			staticFusion = new UILabel(new RectangleF(190, 363, 100, 50));
			View.AddSubview(staticFusion);

			RXTX.Hidden = true;
			RXTX = new UILabel(new RectangleF(10, 445, 150, 50));
			View.AddSubview(RXTX);

			BER.Hidden = true;
			BER = new UILabel(new RectangleF(300, 445, 200, 50));
			View.AddSubview(BER);

			staticStatus.Text = "Idle";
			staticStatus.TextColor = UIColor.Yellow;
			View.AddSubview(staticStatus);

			dynamicStatus.TextColor = UIColor.Yellow;
			View.AddSubview(dynamicStatus);

			linkButton.SetTitle("Link to Reflector", UIControlState.Normal); linkButton.SetTitleColor(UIColor.Yellow, UIControlState.Normal);
			unlinkButton.SetTitle("Unlink", UIControlState.Normal); unlinkButton.SetTitleColor(UIColor.Yellow, UIControlState.Normal);
			setupButton.SetTitle("Bluetooth is CONNECTING", UIControlState.Normal); setupButton.SetTitleColor(UIColor.Yellow, UIControlState.Normal);
			connectBT.BackgroundColor = UIColor.Yellow; connectBT.Hidden = true;
			bluedvbydavidpa7lim.Text = "BlueDV\r\nby: Sam Example";
			bluedvbydavidpa7lim.Lines = 0;
			bluedvbydavidpa7lim.TextAlignment = UITextAlignment.Center;
            bluedvbydavidpa7lim.TextColor = UIColor.Black;
			firstPicker.ShowSelectionIndicator = true;
			bluedvbydavidpa7lim.BackgroundColor = UIColor.LightGray;

			string[] namess = new string[] {
				"Dgtl. mode [DSTAR]",
				"Dgtl. mode [DMR]",
				"Dgtl. mode [Fusion]",
				"Analog mode [FM]"
			};

			firstPicker.Model = new SelectionMasterModel(namess);

			_keyboardObserverShow = NSNotificationCenter.DefaultCenter.AddObserver
			(
				UIKeyboard.WillShowNotification,
				(obj) =>
				{
					if (this.View.Frame.Top == 0)
					{
						this.View.Frame = new CGRect(
							this.View.Frame.X
							, (float)(this.View.Frame.Y - this.FindFirstResponder(this.View).Superview.ConvertPointToView(this.FindFirstResponder(this.View).Frame.Location, this.View).Y - (200)), View.Frame.Width, View.Frame.Height);
					}
				}
			);
			_keyboardObserverHide = NSNotificationCenter.DefaultCenter.AddObserver
			(
				UIKeyboard.WillHideNotification,
				(obj) =>
				{
					var _originalFrame = UIApplication.SharedApplication.KeyWindow.Subviews[0].Frame;
					this.View.Frame = new CGRect(
					_originalFrame.X
					, _originalFrame.Y
					, View.Frame.Width
					, View.Frame.Height);
				}
			);

			CoreFoundation.DispatchQueue.DefaultGlobalQueue.DispatchAsync(() =>
				{
					ScanForBLEDevices();
				});
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateStatus(object sender, EventArgs e)
		{
			System.Timers.Timer t;
			t = new System.Timers.Timer(100);
			t.Elapsed += new System.Timers.ElapsedEventHandler(btTimer_Tick);
			t.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DidReceiveMemoryWarning ()
		{
			base.DidReceiveMemoryWarning ();
			// Release any cached data, images, etc that aren't in use.
		}

		#region View lifecycle
		[MethodImpl(MethodImplOptions.NoInlining)]
		async public override void ViewWillDisappear (bool animated)
		{
			base.ViewWillDisappear (animated);

			if (adapter != null && device != null && adapter.ConnectedDevices.Contains(device))
				await adapter.DisconnectDeviceAsync(device);

			NSNotificationCenter.DefaultCenter.RemoveObserver(_keyboardObserverShow);
			NSNotificationCenter.DefaultCenter.RemoveObserver(_keyboardObserverHide);
		}
		#endregion


		[MethodImpl(MethodImplOptions.NoInlining)]
		static void selectedPicker (UIPickerView picker, nint component, nint row)
		{
			picker.Select(row, component, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBERText(string text)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSRCDSTText(string srcid, string dstid, string text)
		{
			hisDMRid.Text = srcid;
			hisDMRdest.Text = dstid;
			dynamicStatus.Text = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetText(string text)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBlueToothText(string text)
		{
			Console.WriteLine("bt:" + text);
			if (local_busy == true) return;
			if (String.Compare(text, "BT OK") == 0)
			{
				if (BlueConnected == 1)
				{
					disconnect();
					return;
				}
				Console.WriteLine("OK");
				connect();
			}
			if (String.Compare(text, "BT_ERROR") == 0)
			{
				Console.WriteLine("Error");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetTextSerial(string text)
		{
			Console.WriteLine("Serial-IN:" + text);
			if (local_busy == true) return;
			local_busy = true;
			try
			{
				string fst;
				string rest;
				int index;
				if (String.Compare(text, "NMEA") == 0)
				{
					bluetooth_working = 10;
					Console.WriteLine("NMEA");
				}
				if (text.Contains("RawData=") == true)         //  RAW data has arrived on serial port
				{
					bluetooth_working = 10;
					fst = text.Substring(0, 8);
					rest = text.Substring(8);
					while (rest.Contains(","))
					{
						index = rest.IndexOf(',');
						fst = rest.Substring(0, index);
						rest = rest.Substring(index + 1);
						if (fst.Contains("Board0x") == true)
						{
							fst = fst.Substring(7, 2);
							int id_no = Convert.ToInt16(fst, 16);
						}
						if (fst.Contains("Version") == true)
						{
							index = rest.IndexOf("Controller");
							if (index > -1)
							{
								fst = rest.Substring(0, index);
								rest = rest.Substring(index + 11);
								fst = fst.Replace("=", "");
								fst = fst.Replace("GW", "V1.0 GW:");
								Firmware.Text = fst;
							}
						}
						if (fst.Contains("DSTARREF00") == true)
						{
							fst = fst.Replace("_", " ");
							fst = "DSTAR" + fst.Substring(0, 10) + "GWY" + fst.Substring(10);
							DSTARreflector = fst;
						}
						if (fst.Contains("YSF02REF00") == true)
						{
							fst = fst.Replace("_", " ");
							fst = "YSF" + fst.Substring(0, 9) + "GWY" + fst.Substring(9);
							YSFreflector = fst;
						}
						if (fst.Contains("CONNECTDMR=") == true)
						{
							fst = fst.Substring(11);
							DMRreflector = fst;
						}
					}
				}
				if (text.Contains("GPRMC") == true)         //  GPS data has arrived on serial port
				{
					bluetooth_working = 10;
				}
				if (text.Contains("YSFReflector=") == true)
				{
					bluetooth_working = 10;
					index = text.IndexOf("YSFReflector=");
					text = text.Substring(index);
					while (text.Contains(","))
					{
						index = text.IndexOf(',');
						fst = text.Substring(0, index);
						text = text.Substring(index + 1);
						if (fst.Contains("YSFReflector=") == true)
						{
							fst = fst.Substring(13);
							YSFreflector = fst;
						}
					}
				}
			}
			finally
			{
				local_busy = false;
			}
			if (String.Compare(text, "FW_ERROR") == 0)       //  Old firmware, no RAW data
			{
				disconnect();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetRXTXText(string text)
		{
			string rx = "", tx = "";
			string[] array;
			array = text.Split(',');
			if (text.Contains("RX: ") && text.Contains("TX: "))
			{
				rx = array[0].Length >= 10 ? array[0].Substring(4, 1) + "," : "";
				rx = rx + (array[0].Length >= 18 ? array[0].Substring(17, 1) + "," : "");
				rx = rx + (array[0].Length >= 32 ? array[0].Substring(31, 1) + "," : "");
				rx = rx + (array[0].Length >= 45 ? array[0].Substring(44, 1) + "," : "");
				rx = rx + (array[0].Length >= 60 ? array[0].Substring(59, 1) + "," : "");
				rx = rx.TrimEnd(',');

				tx = array[1].Length >= 10 ? array[1].Substring(4, 1) + "," : "";
				tx = tx + (array[1].Length >= 18 ? array[1].Substring(17, 1) + "," : "");
				tx = tx + (array[1].Length >= 32 ? array[1].Substring(31, 1) + "," : "");
				tx = tx + (array[1].Length >= 45 ? array[1].Substring(44, 1) + "," : "");
				tx = tx + (array[1].Length >= 60 ? array[1].Substring(59, 1) + "," : "");
				tx = tx.TrimEnd(',');
				RXTX.Text = "R/T: " + rx + " / " + tx + " Ohm";
			}

			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetHisText(string text, string name, string dmrid, string dmrdest)
		{
		}

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel BER { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel bluedvbydavidpa7lim { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIImageView BTImage { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIButton connectBT { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel DMRlabel { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel dmrmaster { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UISwitch dmrSwitch { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel DSTARstatic { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UISwitch dstarSwitch { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel dynamicStatus { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel dynLastReflector { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel Firmware { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIPickerView firstPicker { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel frequency { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UISwitch fusionSwitch { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel hisCall { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel hisDMRdest { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel hisDMRid { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel hisName { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIButton linkButton { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel RXTX { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIButton setupButton { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticCall { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticDMRID { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticDMRmaster { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticFirmware { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticFreq { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticFusion { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticLastref { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticName { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel staticStatus { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIImageView statusScreen { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIButton unlinkButton { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIView ViewDavid { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("DMRswitch:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void DMRswitch(UIKit.UISwitch sender)
		{
			Console.WriteLine("DMRswitch");
			if (sender.On)
			{
				commandChar("53");
				inputChar();
			}
			else
			{
				commandChar("54");
				inputChar();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("DSTARswitch:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void DSTARswitch(UIKit.UISwitch sender)
		{
			Console.WriteLine("DSTARswitch");
			if (sender.On)
			{
				commandChar("55");
				inputChar();
			}
			else
			{
				commandChar("56");
				inputChar();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("FusionSwitch:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void FusionSwitch(UIKit.UISwitch sender)
		{
			Console.WriteLine("FusionSwitch");
			if (sender.On)
			{
				commandChar("51");
				Console.WriteLine("FusionSwitch ON");
			}
			else
			{
				commandChar("52");
				Console.WriteLine("FusionSwitch OFF");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("LinkButton_TouchUpInside:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void LinkButton_TouchUpInside(UIButton sender)
		{
			Console.WriteLine("LinkButton");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("Pressed_Setup_button:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void Pressed_Setup_button(UIButton sender)
		{
			if (setupButton.Title(UIControlState.Normal) == "Bluetooth is Disconnected")
			{
				dynamicStatus.Text = "";
				staticStatus.Text = "Idle";

				if (actionTimer != null) {
					if (actionTimer.Enabled == true) {
						actionTimer.Stop();
					}
				}
				if (btTimer0 != null) {
					if (btTimer0.Enabled == true) {
						btTimer0.Stop();
					}
				}
				if (btTimer1 != null) {
					if (btTimer1.Enabled == true) {
						btTimer1.Stop();
					}
				}
				if (btTimer != null) {
					if (btTimer.Enabled == true) {
						btTimer.Stop();
					}
				}
				setupButton.SetTitle("Disconnected", UIControlState.Normal); setupButton.SetTitle("Bluetooth is CONNECTING", UIControlState.Normal);

				CoreFoundation.DispatchQueue.DefaultGlobalQueue.DispatchAsync(() =>
					{
						// The scan waits for the device, so it keeps off the main thread
						ScanForBLEDevices();
					});
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("UIButton3_TouchUpInside:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void UIButton3_TouchUpInside(UIButton sender)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Action ("UnlinkButton_TouchUpInside:")]
		[GeneratedCode ("iOS Designer", "1.0")]
		private void UnlinkButton_TouchUpInside(UIButton sender)
		{
			Console.WriteLine("UnLinkButton");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReleaseDesignerOutlets()
        {
            if (BER != null) {
                BER.Dispose ();
                BER = null;
            }

            if (bluedvbydavidpa7lim != null) {
                bluedvbydavidpa7lim.Dispose ();
                bluedvbydavidpa7lim = null;
            }

            if (BTImage != null) {
                BTImage.Dispose ();
                BTImage = null;
            }

            if (connectBT != null) {
                connectBT.Dispose ();
                connectBT = null;
            }

            if (DMRlabel != null) {
                DMRlabel.Dispose ();
                DMRlabel = null;
            }

            if (dmrmaster != null) {
                dmrmaster.Dispose ();
                dmrmaster = null;
            }

            if (dmrSwitch != null) {
                dmrSwitch.Dispose ();
                dmrSwitch = null;
            }

            if (DSTARstatic != null) {
                DSTARstatic.Dispose ();
                DSTARstatic = null;
            }

            if (dstarSwitch != null) {
                dstarSwitch.Dispose ();
                dstarSwitch = null;
            }

            if (dynamicStatus != null) {
                dynamicStatus.Dispose ();
                dynamicStatus = null;
            }

            if (dynLastReflector != null) {
                dynLastReflector.Dispose ();
                dynLastReflector = null;
            }

            if (Firmware != null) {
                Firmware.Dispose ();
                Firmware = null;
            }

            if (firstPicker != null) {
                firstPicker.Dispose ();
                firstPicker = null;
            }

            if (frequency != null) {
                frequency.Dispose ();
                frequency = null;
            }

            if (fusionSwitch != null) {
                fusionSwitch.Dispose ();
                fusionSwitch = null;
            }

            if (hisCall != null) {
                hisCall.Dispose ();
                hisCall = null;
            }

            if (hisDMRdest != null) {
                hisDMRdest.Dispose ();
                hisDMRdest = null;
            }

            if (hisDMRid != null) {
                hisDMRid.Dispose ();
                hisDMRid = null;
            }

            if (hisName != null) {
                hisName.Dispose ();
                hisName = null;
            }

            if (linkButton != null) {
                linkButton.Dispose ();
                linkButton = null;
            }

            if (RXTX != null) {
                RXTX.Dispose ();
                RXTX = null;
            }

            if (setupButton != null) {
                setupButton.Dispose ();
                setupButton = null;
            }

            if (staticCall != null) {
                staticCall.Dispose ();
                staticCall = null;
            }

            if (staticDMRID != null) {
                staticDMRID.Dispose ();
                staticDMRID = null;
            }

            if (staticDMRmaster != null) {
                staticDMRmaster.Dispose ();
                staticDMRmaster = null;
            }

            if (staticFirmware != null) {
                staticFirmware.Dispose ();
                staticFirmware = null;
            }

            if (staticFreq != null) {
                staticFreq.Dispose ();
                staticFreq = null;
            }

            if (staticFusion != null) {
                staticFusion.Dispose ();
                staticFusion = null;
            }

            if (staticLastref != null) {
                staticLastref.Dispose ();
                staticLastref = null;
            }

            if (staticName != null) {
                staticName.Dispose ();
                staticName = null;
            }

            if (staticStatus != null) {
                staticStatus.Dispose ();
                staticStatus = null;
            }

            if (statusScreen != null) {
                statusScreen.Dispose ();
                statusScreen = null;
            }

            if (unlinkButton != null) {
                unlinkButton.Dispose ();
                unlinkButton = null;
            }

            if (ViewDavid != null) {
                ViewDavid.Dispose ();
                ViewDavid = null;
            }
        }

		public class YSFMasterModel : UIPickerViewModel
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			public YSFMasterModel (string[] namess)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Selected (UIPickerView picker, nint row, nint component)
			{
                Console.WriteLine("Selected:" + row);
			}
		}

		public class SelectionMasterModel : UIPickerViewModel
		{
			private string[] names;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public SelectionMasterModel (string[] namess)
			{
				names = namess;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override nint GetComponentCount (UIPickerView pickerView)
			{
				return 1;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override nint GetRowsInComponent (UIPickerView pickerView, nint component)
			{
				return names.Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string GetTitle (UIPickerView pickerView, nint row, nint component)
			{
				return names[row];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Selected (UIPickerView picker, nint row, nint component)
			{
                Console.WriteLine("Selected:" + row);
			}
		}

		public class MultipleSelectionMasterModel : UIPickerViewModel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MultipleSelectionMasterModel (UIPickerView multiPicker, string[] namess, string[] namesss, string[] namessss)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Selected (UIPickerView picker, nint row, nint component)
			{
                Console.WriteLine("Selected:" + row);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshView()
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btTimer_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
			RefreshView();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UIView FindFirstResponder(UIView view)
		{
			if (view.IsFirstResponder)
				return view;
			foreach (UIView subView in view.Subviews)
			{
				UIView firstResponder = FindFirstResponder(subView);
				if (firstResponder != null)
					return firstResponder;
			}
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandChar(string text)
		{
			command = text;
			ExchangeData();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string input()
		{
			return command;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string inputChar()
		{
			string text = outp ?? "";
			outp = "";
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearFrequency(object sender1, EventArgs e1)
		{
			frequency.Text = "";
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewHandler(object sender1, EventArgs e1)
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearBER(object sender1, EventArgs e1)
		{
			BER.Text = "";
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearRXTX(object sender1, EventArgs e1)
		{
			RXTX.Text = "";
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewHandler2(object sender1, EventArgs e1)
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewHandler3(object sender1, EventArgs e1)
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewHandler4(object sender1, EventArgs e1)
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetBERDisplay(object sender1, EventArgs e1)
		{
			UIImage blueImage = UIImage.FromFile("bluedv3.png");
			statusScreen.Image = blueImage;
			SetBERText("");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewHandler5(object sender1, EventArgs e1)
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewHandler6(object sender1, EventArgs e1)
		{
			base.View.SetNeedsDisplay();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetSerialDisplay(object sender1, EventArgs e1)
		{
			UIImage blueImage = UIImage.FromFile("bluedv3.png");
			statusScreen.Image = blueImage;
			SetTextSerial("");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetBERDisplay2(object sender1, EventArgs e1)
		{
			UIImage blueImage = UIImage.FromFile("bluedv3.png");
			statusScreen.Image = blueImage;
			SetBERText("");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ScanForBLEDevices()
		{
			int i;
			device = null;
			for (i = 0; i < 2; i++)
			{
				adapter = CrossBluetoothLE.Current.Adapter;
				adapter.ScanMode = ScanMode.LowLatency;
				adapter.ScanTimeout = 15000;
				try
				{
					adapter.StartScanningForDevicesAsync();
					EventHandler<DeviceEventArgs> discovered = (sender, e2) =>
					{
						if (e2.Device.Name == "BlueDV")
						{
							device = e2.Device;
						}
					};
					adapter.DeviceDiscovered += discovered;
					DateTime dt = DateTime.Now;
					DateTime dt1 = DateTime.Now;
					dt = dt.AddSeconds(5.0);
					while (device == null && dt1.CompareTo(dt) < 0)
					{
						Thread.Sleep(100);
						dt1 = DateTime.Now;
					}
					adapter.DeviceDiscovered -= discovered;
					if (device != null)
					{
						if (deviceConnectedHandled == false)
						{
							deviceConnectedHandled = true;
							adapter.DeviceConnected += (sender, e3) =>
							{
								Console.WriteLine("Connecting to: " + e3.Device.Name);
								SetBlueToothText("BT OK");
							};
						}
						adapter.ConnectToKnownDeviceAsync(device.Id);
						dt = DateTime.Now;
						dt.AddSeconds(5.0);
						while (device == null && dt1.CompareTo(dt) < 0)
						{
							Thread.Sleep(100);
							dt1 = DateTime.Now;
						}
						break;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.ToString());
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExchangeData()
		{
			byte[] array;
			int offset;
			int length;
			if (adapter == null || device == null || !adapter.ConnectedDevices.Contains(device)) return;
			if (connectionLostHandled == false)
			{
				connectionLostHandled = true;
				adapter.DeviceConnectionLost += (sender2, e2) =>
				{
					Console.WriteLine("Bluetooth disconnected unexpectedly.");
					disconnect();
				};
			}
			var str = input();
			device.UpdateRssiAsync().GetAwaiter().GetResult();
			Console.WriteLine("strength: " + device.Rssi);
			Task.Run(() =>
			{
				var service = device.GetServiceAsync(new Guid("{6E400001-B5A3-F393-E0A9-E50E24DCCA9E}")).GetAwaiter().GetResult();
				characteristic = service.GetCharacteristicAsync(new Guid("{6E400003-B5A3-F393-E0A9-E50E24DCCA9E}")).GetAwaiter().GetResult();
				writeCharacteristic = service.GetCharacteristicAsync(new Guid("{6E400002-B5A3-F393-E0A9-E50E24DCCA9E}")).GetAwaiter().GetResult();
				Console.WriteLine("haut");
				if (running == false)
				{
					characteristic.ValueUpdated += (sender1, e1) =>
					{
						try
						{
							var buffer = e1.Characteristic.Value;
							array = new byte[4];
							for (int i = 0; i < 4 && i < buffer.Length; i++)
							{
								array[i] = buffer[i];
							}
							outp = outp + Encoding.ASCII.GetString(buffer);
							BlueTimeout = 200;
						}
						catch (System.ArgumentOutOfRangeException)
						{
						}
						catch (Exception)
						{
						}
					};
				}
				Task.Run(async () =>
				{
				await characteristic.StartUpdatesAsync();
				}).Wait();
			}).Wait();
			running = true;
			str = str + "\r\n";
			length = str.Length;
			offset = 0;
			while (length > 0)
			{
				if (length < 20)
				{
					var packet = Encoding.ASCII.GetBytes(str.Substring(offset, length));
					writeCharacteristic.WriteAsync(packet).GetAwaiter().GetResult();
				}
				else
				{
					var packet = Encoding.ASCII.GetBytes(str.Substring(offset, 20));
					writeCharacteristic.WriteAsync(packet).GetAwaiter().GetResult();
					offset = offset + 20;
				}
				length = length - 20;
			}
			bluetooth_working = 300;
			Thread.Sleep(50);
			int timeout = 200;
			while (timeout != 0)
			{
				if (string.IsNullOrEmpty(outp)) break;
				if (outp.Contains("]"))
				{
					int index1 = outp.IndexOf(']');
					if (index1 > -1)
					{
						string message = outp.Substring(0, index1 + 1);
						string remainder = outp.Substring(index1 + 1);
						outp = remainder;
						int rxIndex = message.IndexOf("RX");
						if (rxIndex != -1)
						{
							message = message.Substring(rxIndex);
							bluetooth_working = 100;
							SetRXTXText(message);
							continue;
						}
						int srcIndex = message.IndexOf("SRCID");
						if (srcIndex != -1)
						{
							message = message.Substring(srcIndex);
							remoteid = Convert.ToInt32(message.Substring(6, message.IndexOf(' ') - 6));
							int dstIndex = message.IndexOf("DSTID");
							if (dstIndex != -1)
							{
								message = message.Substring(dstIndex);
								int dstid = Convert.ToInt32(message.Substring(6, message.IndexOf(' ') - 6));
								int slotIndex = message.IndexOf("Slot");
								if (slotIndex != -1)
								{
									message = message.Substring(slotIndex);
									remoteslot = Convert.ToInt32(message.Substring(6, message.IndexOf(']') - 6));
									message = "Slot: " + remoteslot + " / SRC: " + remoteid + " -> DST: " + dstid + " (" + remainder + ")";
									SetSRCDSTText(remoteid.ToString(), dstid.ToString(), message);
								}
							}
						}
						continue;
					}
				}
				break;
			}
			while (dynamicStatus.Text.Contains("Scanning"))
			{
				timeout--;
				Thread.Sleep(30);
			}
		}

	}
}
