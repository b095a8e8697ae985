using System;
using System.CodeDom.Compiler;
using Foundation;

using UIKit;

namespace BlueDV
{
    [Register("generalSetupViewController")]
    public class generalSetupViewController : UIViewController
    {
        public generalSetupViewController (IntPtr handle) : base (handle)
        {
        }
        public override void ViewDidLoad()
        {
            mycallinput.Text = information.myCall;
            DMRID.Text = information.myDMRID;
            locatorInput.Text = information.myQTHlocation;
            freqDMR.Text = information.myFREQ;
            RunInBackgroundSwitch.On = information.myRunInBackground;
        }

        public override void DidReceiveMemoryWarning()
        {
            // Releases the view if it doesn't have a superview.
            base.DidReceiveMemoryWarning();

            // Release any cached data, images, etc that aren't in use.
        }
        void SetupPicker()
        {

        }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField DMRID { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField freqDMR { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField locatorInput { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField mycallinput { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIPickerView QRGPicker { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UISwitch RunInBackgroundSwitch { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIButton SaveButton { get; set; }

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
            saveSettings.StoredValueLocator = locatorInput.Text;
            saveSettings.StoredValueFREQDMR = freqDMR.Text;
            saveSettings.StoredValueRunInBackground = RunInBackgroundSwitch.On;
            saveSettings.applyConfigVariables();
        }
        void ReleaseDesignerOutlets()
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
    }
}
