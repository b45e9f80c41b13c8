/*
 * Plain data holder for one user image's identifiers, height and URL, with no logic of its own.
 */
using Newtonsoft.Json;
using Serenity.ComponentModel;

namespace Obsalin
{
    public class IndonetworkUserImages
    {
        public string external_id { get; set; }

        public int height { get; set; }

        public long id { get; set; }

        public string url { get; set; }
    }
}
