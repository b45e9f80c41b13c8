using System.Collections.Generic;

namespace Obsalin
{
    // The menu form is not part of this program; it keeps only the latest total scraped per account.
    public static class FrmMenu
    {
        private static readonly Dictionary<string, string> scrapeTotals = new Dictionary<string, string>();

        public static void TxtTwoFA_Scrape(string account, string total)
        {
            scrapeTotals[account] = total;
        }
    }
}
