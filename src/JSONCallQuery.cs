/*
 * Keeps static lookup state, including lists of masterinfo and masterYSFinfo records and two
 * string lists, and reports a result by setting StatusText2 and raising StatusHisDMRTextChanged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BlueDV
{
    public class JSONCallQuery
    {
        private static string callText;
        private static string callName;
        private static string callDmrId;
        private static string callDmrDest;
        public static string StatusText2 { get; private set; }
        public static string StatusText3 { get; private set; }
        public static string dmrid { get; private set; }
        public static string dmrdest { get; private set; }
        private static List<masterinfo> schema; 
        private static List<masterYSFinfo> schema2;
        private static List<string> DMRtermsList;
        private static List<string> YSFtermsList;

        public static event EventHandler StatusHisDMRTextChanged;

        /// <summary>
        /// StatusText2 is stored before the event is raised, so handlers can read it. The event
        /// carries no data and a null sender.
        /// </summary>
        private static void ChangeDMRCallStatusText(string text, string name, string dmrID, string dmrDEST)
        {
            StatusText2 = text;

            if (StatusHisDMRTextChanged != null)
                StatusHisDMRTextChanged(null, new EventArgs());
        }

        [STAThread]
        public static void  getCall(string call)
    	{    	
        }        
    }
}
