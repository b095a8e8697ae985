using System;
using System.CodeDom.Compiler;
using Foundation;
using UIKit;
using CoreMedia;
using CoreLocation;
using AVFoundation;
using BlueDV;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Security;
using Newtonsoft.Json;

namespace BlueDV
{
    [Register("DMRSetupViewController")]
    public class DMRSetupViewController : UIViewController
    {
        public DMRSetupViewController (IntPtr handle) : base (handle)
        {
        }

        public override void DidReceiveMemoryWarning()
        {
            // Releases the view if it doesn't have a superview.
            base.DidReceiveMemoryWarning();

            // Release any cached data, images, etc that aren't in use.
        }


        public override void ViewDidLoad()
        {
            DMRpasswordInputField.Text = information.myDMRPassword;
            dmrplusHostnameImput.Text = information.myDMRplusHostname;
            NoInbandDataSwitch.On = information.noInbandData;
        }
        void SetupPicker()
        {
        }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIPickerView BMmasters { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField DMRpasswordInputField { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField dmrplusHostnameImput { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UISwitch NoInbandDataSwitch { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIButton SaveButton { get; set; }

        void ReleaseDesignerOutlets()
        {
        }
        [Action("NoInbandDataSwitchChanged:")]
        [GeneratedCode("iOS Designer", "1.0")]
        void NoInbandDataSwitchChanged(UISwitch sender)
        {
        }
        [Action("SaveButtonPressed:")]
        [GeneratedCode("iOS Designer", "1.0")]
        void SaveButtonPressed(UIButton sender)
        {
            saveSettings.StoredValueBMDMRMasterPassword = DMRpasswordInputField.Text;
            saveSettings.StoredValueDMRPlusMaster = dmrplusHostnameImput.Text;
            saveSettings.StoredValueNoInBandData = NoInbandDataSwitch.On;
            saveSettings.applyConfigVariables();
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
    }
}
