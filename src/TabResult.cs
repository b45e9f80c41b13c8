/*
 * Six int columns named after lead fields. The form's result grid is bound to this type.
 */
namespace Obsalin
{
    public class TabResult
    {
        public int Name { get; set; }
        public int Phone { get; set; }
        public int City { get; set; }
        public int Address { get; set; }
        public int Website { get; set; }
        public int Photo { get; set; }
    }
}
