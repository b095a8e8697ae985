/*
 * Record of a name, description, host and port, all as strings; each property is set-only and
 * stores its value in the matching private field.
 */
namespace BlueDV
{
    public class masterYSFinfo
    {
        private string name;
        private string description;
        private string host;
        private string port;
       
        public string Name
        {
            set
            {
                name = value;
            }

        }

        public string Description
        {
            set
            {
                description = value;
            }

        }

        public string Host
        {
            set
            {
                host = value;
            }

        }

        /// <summary>
        /// Port is kept as a string, so setting it does no numeric range check, unlike
        /// information.fusionPort, which is an int.
        /// </summary>
        public string Port
        {
            set
            {
                port = value;
            }

        }       
    }
}
