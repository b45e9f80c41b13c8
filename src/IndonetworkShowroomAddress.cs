/*
 * Plain data holder for one showroom's postal address and map position, with every field a
 * settable string and no validation or behavior.
 */
using Newtonsoft.Json;
using Serenity.ComponentModel;

namespace Obsalin
{
    public class IndonetworkShowroomAddress
    {
        public string Pincode { get; set; }

        public string addressLine1 { get; set; }

        public string addressLine2 { get; set; }

        public string locality { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        /// <summary>
        /// Coordinates are kept as text, so numeric use needs parsing first.
        /// </summary>
        public string latitude { get; set; }

        public string longitude { get; set; }
    }
}
