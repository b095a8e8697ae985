/*
 * Keeps app settings in the standard NSUserDefaults store and loads them back into static fields
 * of information. Each setter writes one key per call. The loader reads a fixed set of keys all at
 * once, so a saved value reaches information only after applyConfigVariables runs again.
 */
using System;
using CoreFoundation;
using Foundation;

namespace BlueDV
{
    /// <summary>
    /// Settings are static set-only properties, each kept in the stored defaults under its name
    /// less StoredValue; applyConfigVariables reads them back into information.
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
            // StringForKey gives null for a key never stored and BoolForKey gives false, so on a
            // first run the fields take those values. The DMR frequency is read from FREQDMR into
            // myFREQ.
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

        /// <summary>
        /// applyConfigVariables loads this value into information.myCall.
        /// </summary>
        public static String StoredValueCall
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "Call");
            }

        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myDMRID.
        /// </summary>
        public static String StoredValueDMRID
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "DMRID");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myQRG.
        /// </summary>
        public static String StoredValueQRG
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "QRG");
            }
        }


        /// <summary>
        /// applyConfigVariables loads this value into information.myQTHlocation.
        /// </summary>
        public static String StoredValueLocator
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "Locator");
            }
        }


        /// <summary>
        /// applyConfigVariables loads this value into information.myFREQ, not a field named after
        /// the key.
        /// </summary>
        public static String StoredValueFREQDMR
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "FREQDMR");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myDMRHostname.
        /// </summary>
        public static String StoredValueBMDMRMaster
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "BMDMRMaster");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myDMRPassword.
        /// </summary>
        public static String StoredValueBMDMRMasterPassword
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "BMDMRMasterPassword");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this flag into information.myRunInBackground; if it was never
        /// set, the flag reads back as false.
        /// </summary>
        public static Boolean StoredValueRunInBackground
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetBool(value, "RunInBackground");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this flag into information.noInbandData; if it was never set,
        /// the flag reads back as false.
        /// </summary>
        public static Boolean StoredValueNoInBandData
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetBool(value, "NoInBandData");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myFREQFUSION.
        /// </summary>
        public static String StoredValueFREQFUSION
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "FREQFUSION");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myFREQDSTAR.
        /// </summary>
        public static String StoredValueFREQDSTAR
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "FREQDSTAR");
            }
        }


        /// <summary>
        /// Picker positions are stored as integers, and applyConfigVariables reads back none of the
        /// six picker keys.
        /// </summary>
        public static nint StoredValueDSTARProtocolPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "DSTARProtocolPicker");
            }
        }

        public static nint StoredValueDSTARReflectorPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "DSTARReflectorPicker");
            }
        }

        public static nint StoredValueDSTARReflectorModulePicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "DSTARReflectorModulePicker");
            }
        }


        public static nint StoredValueFusionReflectorPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "FusionReflectorPicker");
            }
        }

        public static nint StoredValueFusionProtocolPicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "FusionProtocolPicker");
            }
        }


        public static nint StoredValueFusionReflectorModulePicker
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetInt(value, "FusionReflectorModulePicker");
            }
        }

        /// <summary>
        /// applyConfigVariables loads this value into information.myDMRplusHostname.
        /// </summary>
        public static String StoredValueDMRPlusMaster
        {
            set
            {
                NSUserDefaults.StandardUserDefaults.SetString(value, "DMRPlusMaster");
            }
        }

    }
}
