/*
 * Holds the interface texts with their defaults. DuplicateData is a format string that takes a
 * step number as {0} and an item as {1}.
 */
namespace Obsalin
{
    public class CT
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string GetDetail { get; set; } = "Get detail";
        public string DuplicateData { get; set; } = "Step {0}: duplicate data, {1} is skipped";
        public string Completed { get; set; } = "Completed";
    }
}
