/*
 * A URL to visit, with a name that may be left unset.
 */
namespace Obsalin
{
    public class LeadTarget
    {
        public string Url { get; set; }
        public string Name { get; set; }
    }
}
