using Newtonsoft.Json;
using Serenity.ComponentModel;

namespace Obsalin
{
    /// <summary>
    /// As with the image record, property names double as JSON keys under default settings. Pincode
    /// keeps its capital letter, so it is written out as "Pincode" while the others start
    /// lowercase.
    /// </summary>
    public class IndonetworkShowroomAddress
    {
        // Properties

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _pincode;
        public string Pincode { get => _pincode; set => _pincode = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _addressLine1;
        public string addressLine1 { get => _addressLine1; set => _addressLine1 = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _addressLine2;
        public string addressLine2 { get => _addressLine2; set => _addressLine2 = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _locality;
        public string locality { get => _locality; set => _locality = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _city;
        public string city { get => _city; set => _city = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _state;
        public string state { get => _state; set => _state = value; }

        /// <summary>
        /// Coordinates stay as strings, so whatever text arrives is kept as is, with no number
        /// parsing or culture rules applied.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _latitude;
        public string latitude { get => _latitude; set => _latitude = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _longitude;
        public string longitude { get => _longitude; set => _longitude = value; }
    }
}
