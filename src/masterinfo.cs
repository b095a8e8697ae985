/*
 * Record of an ID, country and address as strings; the properties have setters only, each copying
 * the value into its private field, and JSONCallQuery keeps a list of these.
 */
namespace BlueDV
{
    public class masterinfo
    {
        private string id;
        private string country;
        private string address;
       

        /// <summary>
        /// The ID is a string, so leading zeros or non-numeric text are kept exactly as given.
        /// </summary>
        public string ID
        {
            set
            {
                id = value;
            }

        }

        public string Country
        {
            set
            {
                country = value;
            }

        }

        public string Address
        {
            set
            {
                address = value;
            }

        }
        

        
    }
}
