/*
 * Record of a call sign, name and ID as strings; each property is set-only and writes straight
 * into its private field, so the values cannot be read back through these properties.
 */
namespace BlueDV
{
    public class callInfo
    {

        private string call;
        private string name;
        private string id;
        
        public string Call
        {
            set
            {
                call = value;
            }

        }

        public string Name
        {
            set
            {
                name = value;
            }

        }

        public string ID
        {
            set
            {
                id = value;
            }

        }


    }
}
