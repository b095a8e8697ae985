using System;
using CoreFoundation;
using Foundation;

namespace BlueDV
{
    /// <summary>
    /// Settings are static set-only properties, each kept in the stored defaults under its name
    /// less GetStoredValue; applyConfigVariables reads them back into information.
    /// </summary>
    public class saveSettings
    {
        public saveSettings()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void applyConfigVariables()
        {
            NSUserDefaults defaults = NSUserDefaults.StandardUserDefaults;
            information.myCall = defaults.StringForKey("Call");
            information.myDMRID = defaults.StringForKey("DMRID");
            information.myQRG = defaults.StringForKey("QRG");
            information.myQTHlocation = defaults.StringForKey("Locator");
            information.myFREQ = defaults.StringForKey("FREQDMR");
            information.myFREQDSTAR = defaults.StringForKey("FREQDSTAR");
            information.myFREQFUSION = defaults.StringForKey("FREQFUSION");
            information.myDMRHostname = defaults.StringForKey("BMDMRMaster");
            information.myDMRPassword = defaults.StringForKey("BMDMRMasterPassword");
            information.myDMRplusHostname = defaults.StringForKey("DMRPlusMaster");
            information.myRunInBackground = defaults.BoolForKey("RunInBackground");
            information.noInbandData = defaults.BoolForKey("NoInBandData");
        }

        public static String GetStoredValueCall
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "Call");
            }

        }

        public static String GetStoredValueDMRID
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "DMRID");
            }
        }

        public static String GetStoredValueQRG
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "QRG");
            }
        }


        public static String GetStoredValueLocator
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "Locator");
            }
        }


        public static String GetStoredValueFREQDMR
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "FREQDMR");
            }
        }

        public static String GetStoredValueBMDMRMaster
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "BMDMRMaster");
            }
        }

        public static String GetStoredValueBMDMRMasterPassword
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "BMDMRMasterPassword");
            }
        }

        /// <summary>
        /// Boolean settings take only true or false. Unlike the string settings, they cannot be
        /// null.
        /// </summary>
        public static Boolean GetStoredValueRunInBackground
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetBool(value, "RunInBackground");
            }
        }

        public static Boolean GetStoredValueNoInBandData
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetBool(value, "NoInBandData");
            }
        }

        public static String GetStoredValueFREQFUSION
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "FREQFUSION");
            }
        }

        public static String GetStoredValueFREQDSTAR
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "FREQDSTAR");
            }
        }


        /// <summary>
        /// The picker settings are nint, which is native width: 64 bits on 64-bit iOS devices.
        /// </summary>
        public static nint GetStoredValueDSTARProtocolPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "DSTARProtocolPicker");
            }
        }

        public static nint GetStoredValueDSTARReflectorPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "DSTARReflectorPicker");
            }
        }

        public static nint GetStoredValueDSTARReflectorModulePicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "DSTARReflectorModulePicker");
            }
        }


        public static nint GetStoredValueFusionReflectorPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "FusionReflectorPicker");
            }
        }

        public static nint GetStoredValueFusionProtocolPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "FusionProtocolPicker");
            }
        }


        public static nint GetStoredValueFusionReflectorModulePicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "FusionReflectorModulePicker");
            }
        }

        public static String GetStoredValueDMRPlusMaster
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "DMRPlusMaster");
            }
        }

    }
}
