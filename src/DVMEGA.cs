/*
 * Holds static state and entry points for talking to a DVMEGA device over Bluetooth, driven by the
 * shared settings in the information class. The write method passes a byte buffer to BlueToothNGv1
 * only while the mode is DSTAR, the link is connected and a DVMEGA has been found. The
 * mode-setting methods store the chosen mode in information.m_modus before they check
 * information.foundDVMEGA, so the mode changes even when no device is present. Status changes are
 * published by setting StatusText and then raising StatusTextChanged.
 */
using System;

namespace BlueDV
{
    public class DVMEGA
    {
        /// <summary>
        /// Static event, so every subscriber hears each status change for the whole process; it is
        /// raised with a null sender and empty EventArgs, so handlers must read StatusText
        /// themselves.
        /// </summary>
        public static event EventHandler StatusTextChanged;

        public static string StatusText { get; private set; }
        public static string StatusErrorText { get; private set; }

        #region Serial Ports
        /// <summary>
        /// Sets the size of serial3_bufferM, which is allocated from this value once at type
        /// initialization; changing it later does not resize the array.
        /// </summary>
        private static int ser3_in_buf_lenM = 512;
        private static byte[] serial3_bufferM = new byte[ser3_in_buf_lenM];
        private static int serial3_buffer_input_pointerM = 0;
        private static int DMRsequencecounter = 0;
        private static int uniqSessionID = 0;
        #endregion

        #region
        private static bool seenStart = false;
        private static bool seenoldVersion = false;
        private static string[] headerArray = new string[] { "DSTAR_DATA", "DSTAR_HEADER", "DMR_DATA" };
        private static string ds = "DStarDefines: TX";
        private static string du = "DUPlexer: TX";
        #endregion

        /// <summary>
        /// Because this is async void, callers cannot await it or catch exceptions from
        /// WriteBuffer; if any of the three conditions fails, it returns without sending anything.
        /// </summary>
        public async static void write(byte[] data)
        {
            if (information.m_modus == information.MODUS.DSTAR)
            {
                if (BlueToothNGv1.isConnected == true && information.foundDVMEGA == true)
                {
                    await BlueToothNGv1.WriteBuffer(data);
                }
            }
        }


        private static void ReceiveFromBlueToothDVMEGA(byte[] DMRstream, byte controlByte)
        {
        }

        private static void ReceiveFromBlueToothDVMEGADMRPLUS(byte[] voice, byte controlByte)
        {
        }

        public static void getDVMEGAStatus()
        { 
        }

        public static void getDVMEGAVersion()
        {
        }

        public static void setmode2DMR()
        {
        }
        public static void setmode2DSTAR()
        {
        }
        public static void setmode2FUSION()
        {
        }
        public static void setmode2IDLE()
        {
        }
        public static void setDMRFrequency()
        {
            // Uses exact string equality against this version text, so any other text, including a
            // null version, passes the check.
            if (information.foundDVMEGA && information.myDVMEGAVersion != "2.0.0.x")
            {
            }
        }
        public static void setDSTARFrequency()
        {
        }
        public static void setFUSIONFrequency()
        {
        }
        public static void setDVMEGAmodetoDMR()
        {
            // The comparison only skips a redundant store; the outcome is the same as assigning
            // unconditionally.
            if (information.m_modus != information.MODUS.DMR)
                information.m_modus = information.MODUS.DMR;
            if (information.foundDVMEGA)
            {
            }
        }
        public static void setDVMEGAmodetoDSTAR()
        {
            if (information.m_modus != information.MODUS.DSTAR)
                information.m_modus = information.MODUS.DSTAR;
            if (information.foundDVMEGA)
            {
            }

        }
        public static void setDVMEGAmodetoFusion()
        {
            if (information.m_modus != information.MODUS.FUSION)
                information.m_modus = information.MODUS.FUSION;
            if (information.foundDVMEGA)
            {
            }
        }
        public static void setDVMEGA2modetoALL()
        {
            // The opposite test from setDMRFrequency: this branch is entered only for exactly this
            // version string.
            if (information.foundDVMEGA && information.myDVMEGAVersion == "2.0.0.x")
            {
            }
        }
        private static void ChangeStatusText(string text)
        {
            // Set before the event fires so that handlers reading StatusText see the new value.
            StatusText = text;

            // The null check avoids a NullReferenceException when nobody has subscribed.
            if (StatusTextChanged != null)
                StatusTextChanged(null, new EventArgs());
        }
    }
}
