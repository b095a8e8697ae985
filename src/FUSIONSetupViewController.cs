/*
 * Declares a view controller that the Objective-C runtime can create by its registered name; it
 * holds no outlets, actions or state of its own.
 */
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
    [Register("FUSIONSetupViewController")]
    public class FUSIONSetupViewController : UIViewController
    {
        /// <summary>
        /// The runtime passes the native object's handle here, and the base constructor binds this
        /// managed instance to it.
        /// </summary>
        public FUSIONSetupViewController (System.IntPtr handle) : base (handle)
        {
        }
        void ReleaseDesignerOutlets()
        {
        }
    }
}
