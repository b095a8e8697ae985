using System;
using CoreFoundation;
using Foundation;

namespace BlueDV
{
    /// <summary>
    /// Settings are static set-only properties. Despite the GetStoredValue names, nothing can be
    /// read back through this class.
    /// </summary>
    public class saveSettings
    {
        public saveSettings()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void applyConfigVariables()
        {
        }

        public static String GetStoredValueCall
        {
            set
            {
            }

        }

        public static String GetStoredValueDMRID
        {
            set
            {
            }
        }

        public static String GetStoredValueQRG
        {
            set
            {
            }
        }


        public static String GetStoredValueLocator
        {
            set
            {
            }
        }


        public static String GetStoredValueFREQDMR
        {
            set
            {
            }
        }

        public static String GetStoredValueBMDMRMaster
        {
            set
            {
            }
        }

        public static String GetStoredValueBMDMRMasterPassword
        {
            set
            {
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
            }
        }

        public static Boolean GetStoredValueNoInBandData
        {
            set
            {
            }
        }

        public static String GetStoredValueFREQFUSION
        {
            set
            {
            }
        }

        public static String GetStoredValueFREQDSTAR
        {
            set
            {
            }
        }


        /// <summary>
        /// The picker settings are nint, which is native width: 64 bits on 64-bit iOS devices.
        /// </summary>
        public static nint GetStoredValueDSTARProtocolPicker
        {
            set
            {
            }
        }

        public static nint GetStoredValueDSTARReflectorPicker
        {
            set
            {
            }
        }

        public static nint GetStoredValueDSTARReflectorModulePicker
        {
            set
            {
            }
        }


        public static nint GetStoredValueFusionReflectorPicker
        {
            set
            {
            }
        }

        public static nint GetStoredValueFusionProtocolPicker
        {
            set
            {
            }
        }


        public static nint GetStoredValueFusionReflectorModulePicker
        {
            set
            {
            }
        }

        public static String GetStoredValueDMRPlusMaster
        {
            set
            {

            }
        }

    }
}
