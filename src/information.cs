/*
 * Process-wide static settings and state shared by the other classes: the current operating mode
 * and sub-modes, local station configuration, remote station details and fixed byte sequences.
 * Nothing here is synchronized or validated. Any class can read or overwrite a value at any time,
 * and the last write wins. DVMEGA reads m_modus, foundDVMEGA and myDVMEGAVersion to decide whether
 * to send or configure.
 */
namespace BlueDV
{
    class information
    {
        /// <summary>
        /// The values start at 1, so an unassigned m_modus holds 0, which is no named member;
        /// checks for DSTAR or DMR match neither until a mode is set.
        /// </summary>
        public enum MODUS
        {
            DMR = 1,
            DSTAR = 2,
            FUSION = 3
        }
        /// <summary>
        /// Also numbered from 1; a fresh m_dstarmodus holds 0, which matches no member.
        /// </summary>
        public enum DSTARMODUS
        {
            REF = 1,
            DCS = 2,
            XRF = 3
        }
        /// <summary>
        /// Numbered from 1 like the others, so the default 0 of m_fusionmodus is not YSF.
        /// </summary>
        public enum FUSIONMODUS
        {
            YSF = 1,
            FCS = 2
        }
        /// <summary>
        /// Numbered from 1, so the default 0 of m_dmrmodus matches none of these.
        /// </summary>
        public enum DMRMODUS
        {
            BM = 1,
            DMRPLUS = 2,
            XLXDMR = 3
        }

        public static string hisDMRID { set; get; }
        public static string hisDMRdest { set; get; }
        public static string hisCall { get; set; }
        public static string hisCallsmall { get; set; }
        public static MODUS m_modus;
        public static DSTARMODUS m_dstarmodus;
        public static FUSIONMODUS m_fusionmodus;
        public static DMRMODUS m_dmrmodus;

        /// <summary>
        /// Public static arrays: any caller can replace the reference or change the contents, and
        /// the change is seen everywhere the array is used, so copy before modifying.
        /// </summary>
        public static byte[] NULL_FRAME_DATA_BYTES = new byte[]
    {
        0x67, 
        0x16,
        0x90, 
        0xA9, 
        0xCD, 
        0xB6, 
        0x94,
        0x50,
        0x00
    };

        public static byte[] NULL_FRAME_DATA_BYTES_SYNC = new byte[]
        {
          
            0xAF,
            0xC2,
            0x01
        };

        public static byte[] NULL_FRAME_DATA_BYTES_VOICE = new byte[]
        { 
            0x00 
        };

        public static byte[] SLOW_DATA_SYNC = new byte[]
        {
            0xB6, 
            0xAA, 
            0x00
        };

        public static byte[] SLOW_DATA_NULL = new byte[]
        {
            0x55, 
            0x1B, 
            0x00
        };

        public static byte[] GET_DVMEGA_INFO = new byte[]
        {
            0xE0, 
            0x05, 
            0x00, 
            0x9E, 
            0x01
        };

        public static string myFREQ { get; set; }
        public static string myFREQDSTAR { get; set; }
        public static string myFREQFUSION { get; set; }
        public static string myDSTARmodule { get; set; }
        public static string myCall { get; set; }
        public static string myDMRID { get; set; }
        public static string myDMRPassword { get; set; }
        public static string myDMRHostname { get; set; }
        public static string myDVMEGAVersion { get; set; }
        public static string myCOMPort { get; set; }
        public static int myBER { get; set; }
        public static string myQRG { get; set; }
        public static bool DMRconnected { get; set; }
        public static string myResSrcDMRID { get; set; }
        public static string myResDstDMRID { get; set; }
        public static string myResLastReflector { get; set; }
        public static string myResolvedDstDMRID { get; set; }
        public static string myResolvedSrcDMRID { get; set; }
        public static string fusionHost { set; get; }
        public static int fusionPort { set; get; }
        public static string fusionReflector { get; set; }
        public static string myQTHlocation { get; set; }
        public static string myDMRplusHostname { get; set; }
        /// <summary>
        /// Defaults to false, so DVMEGA.write sends nothing and the mode methods skip device work
        /// until something sets this to true.
        /// </summary>
        public static bool foundDVMEGA { get; set; }
        public static bool myRunInBackground { get; set; }
        public static bool noInbandData { get; set; }
        /// <summary>
        /// Held as a byte, so each of these buffer values is limited to the range 0 to 255.
        /// </summary>
        public static byte DVMEGAbufferDSTAR { get; set; }
        public static byte DVMEGAbufferDMRslot1 { get; set; }
        public static byte DVMEGAbufferDMRslot2 { get; set; }
        public static byte DVMEGAbufferFUSION { get; set; }
    }
}
