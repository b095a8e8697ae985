using System;
using System.Net.NetworkInformation;
using CoreMedia;
using Foundation;
using UIKit;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Timers;
using CoreFoundation;
using CoreAnimation;
using CoreGraphics;
using CoreLocation;
using Security;
using System.CodeDom.Compiler;
using static UIKit.UIGestureRecognizer;
using static BlueDV.AccessoryCell;
using static BlueDV.OfflineTableViewController;
using AVFoundation;
using Newtonsoft.Json;
using CoreBluetooth;
using Plugin.BLE.iOS;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Extensions;

namespace BlueDV
{
    [Register("SetupControler")]
    public class SetupControler : UIViewController
    {
        public SetupControler (IntPtr handle) : base (handle)
        {
        }
        public class ExamplePickerViewModel : UIPickerViewModel
        {
            public ExamplePickerViewModel(string[] namess)
            {


            }
            public override void Selected(UIPickerView picker, nint row, nint component)
            {
            }

        }
        public class BMMasterModel : UIPickerViewModel
        {


            public BMMasterModel(string[] namess)
            {
            }


            public override void Selected(UIPickerView picker, nint row, nint component)
            {
            }
        }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIPickerView BMmasters { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField DMRID { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField DMRpasswordInputField { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField freqDMR { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField mycallinput { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UISwitch NoInbandDataSwitch { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIPickerView QRGPicker { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UISwitch RunInBackgroundSwitch { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIButton SaveButton { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel staticFreqDMR { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel staticFreqDSTAR { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel staticFreqFUSION { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel testLabel1 { get; set; }

        [Action("NoInbandDataSwitchChanged:")]
        [GeneratedCode("iOS Designer", "1.0")]
        void NoInbandDataSwitchChanged(UISwitch sender)
        {
        }
        [Action("RunInBackgroundSwitchChanged:")]
        [GeneratedCode("iOS Designer", "1.0")]
        void RunInBackgroundSwitchChanged(UISwitch sender)
        {
            Console.WriteLine("RunInBackgroundSwitchChanged = " + RunInBackgroundSwitch.On.ToString());
        }

        [Action("SaveButtonPressed:")]
        [GeneratedCode("iOS Designer", "1.0")]
        void SaveButtonPressed(UIButton sender)
        {
            saveSettings.StoredValueCall = mycallinput.Text;
            saveSettings.StoredValueDMRID = DMRID.Text;
            saveSettings.StoredValueFREQDMR = freqDMR.Text;
            saveSettings.StoredValueBMDMRMasterPassword = DMRpasswordInputField.Text;
            saveSettings.StoredValueNoInBandData = NoInbandDataSwitch.On;
            saveSettings.StoredValueRunInBackground = RunInBackgroundSwitch.On;
            saveSettings.applyConfigVariables();
        }
        public override void DidReceiveMemoryWarning()
        {
            // Releases the view if it doesn't have a superview.
            base.DidReceiveMemoryWarning();

            // Release any cached data, images, etc that aren't in use.
        }

        public override void ViewDidLoad()
        {
            mycallinput.Text = information.myCall;
            DMRID.Text = information.myDMRID;
            freqDMR.Text = information.myFREQ;
            DMRpasswordInputField.Text = information.myDMRPassword;
            NoInbandDataSwitch.On = information.noInbandData;
            RunInBackgroundSwitch.On = information.myRunInBackground;
        }
        void SetupPicker()
        {
        }
        [Action("yourCallTest:")]
        [GeneratedCode("iOS Designer", "1.0")]
        void yourCallTest(UITextField sender)
        {
        }

        private void ReleaseDesignerOutlets()
        {
        }

    }
}
