using Newtonsoft.Json;
using Serenity.ComponentModel;

namespace Obsalin
{
    /// <summary>
    /// Property names carry no JsonProperty attribute, so under default Newtonsoft.Json settings
    /// they become the serialized keys; renaming one changes the wire format.
    /// </summary>
    public class IndonetworkUserImages
    {
        // Properties

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _externalId;
        public string external_id { get => _externalId; set => _externalId = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int _height;
        public int height { get => _height; set => _height = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        long _id;
        public long id { get => _id; set => _id = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string _url;
        public string url { get => _url; set => _url = value; }
    }
}
