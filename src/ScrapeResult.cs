/*
 * Wraps a list of leads without copying it, so AddData appends to the caller's list, which is the
 * session's Results in the form.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public class ScrapeResult
    {
        public List<Lead> Datas { get; }

        public ScrapeResult(List<Lead> datas)
        {
            Datas = datas;
        }

        public void AddData(Lead lead)
        {
            Datas.Add(lead);
        }
    }
}
