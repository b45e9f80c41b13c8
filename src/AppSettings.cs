namespace Obsalin
{
    public class AppSettings
    {
        // One URL pattern a line, with * as a wildcard: the browser blocks each request that matches.
        public string FilterUrls { get; set; }
        public string PhoneFormat { get; set; }
        public string FilterPhoneInitial { get; set; }
        public int IntervalDetailMin { get; set; }
        public int IntervalDetailMax { get; set; }
    }
}
