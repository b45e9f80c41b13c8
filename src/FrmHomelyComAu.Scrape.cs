/*
 * Visits each queued detail-page target in the embedded browser, turns it into a lead, and stores
 * new leads in the result set. ScrapeDetails sets up the progress bar, then runs the local
 * scrapeLead on a snapshot of Session.Targets, with a random pause between pages. scrapeLead reads
 * selectors from App.ProsesCode with fallbacks, fills the lead from the first matching container,
 * and checks ExtId against stored results so duplicates are skipped. Every lead that is not
 * skipped is removed from Session.Targets, added and saved. After the loop the run stops and
 * saves, waits briefly for results to settle, returns to the last page, and reports completion.
 */
using Mapster;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Web.WebView2.Core.DevToolsProtocolExtension.DOM;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmHomelyComAu : FrmWithCallBack
    {
        /// <summary>
        /// Being async void, it returns to its caller at the first incomplete await, and the caller
        /// cannot await the run; errors are reported only through the catch block at the end.
        /// </summary>
        public async void ScrapeDetails()
        {
            // Each stage sets step before it starts, so the error log in the catch block names the
            // last stage reached.
            int step = 0;
            Session.LastProcess = "";
            // lastUrl, counter and total are captured by scrapeLead and shared with the outer
            // loop; lastUrl is used after the loop to navigate back to the last visited page.
            string lastUrl = string.Empty;
            int counter = 0;
            int total = 0;

            // Returns false when scraping has to stop.
            async Task<bool> scrapeLead(LeadTarget target)
            {
                // Checking IsProcessing before navigating lets a stop request take effect between
                // pages; returning false ends the outer loop without the completion steps.
                if (!Session.IsProcessing) return false;
                step = 3;
                // Mapster builds a new Lead from the matching properties of the target; counter
                // counts every page attempted, duplicates included, for the "n of total" log line.
                var lead = target.Adapt<Lead>();
                counter++;
                lastUrl = lead.Url;
                AddLog(string.Format(Module1.SERT("ꭠꬫꭦꬻꬳꭠꬪꭦꬴꭠꬩꭦꬲꬻꬡꬻꭠꬨꭦ", 622963483), BaseConfig<CT>.Current.GetDetail, counter, total, lead.Url), Module1.SERT("\uE150\uE177\uE17F\uE176", 1847320857), true);
                await Browser.NavigateAndWaitAsync(lead.Url, 30000);
                // Checked again because a stop request can arrive during the navigation wait of up
                // to 30000 ms.
                if (!Session.IsProcessing) return false;
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 301, "", "");
                    App.IsiListKode(ToolId, 301, "", "");
                    App.IsiListKode(ToolId, 301, Module1.SERT("გჰსბჰსჴჼჹ\u10CAჀყჹ", 781586581), "");
                    App.IsiListKode(ToolId, 301, Module1.SERT("ꭢꭀꭑꭡꭀꭑꭄꭌꭉꭺ\uAB6Cꭈꭄꭂꭀ", 1934535461), "");
                    App.IsiListKode(ToolId, 301, "", "");
                    App.IsiListKode(ToolId, 301, "", Module1.SERT("ﬨ﬩﬩ﭧﭝﭥﭩﭨﭲﭧﭯﭨﭵאַצּﭧﭴﭯﭧשׂﭪﭧﭤﭣﭪשׁﬡ\uFB45ﭧﭪﭪﬡאָﭛ", 966589190));
                    App.IsiListKode(ToolId, 301, "", "");
                    App.IsiListKode(ToolId, 301, Module1.SERT("⬦⬄⬕⬥⬄⬕⬀⬈⬍⬾⬢⬍⬈⬂⬊⬶⬄⬃", 1816210273), "");
                    App.IsiListKode(ToolId, 301, "", "");
                }

                // Each selector comes from App.ProsesCode for this tool, and an empty result falls
                // back to the built-in value; targetAction and targetWeb fall back to an empty
                // string.
                var targetContainer = App.ProsesCode(ToolId, @"đŤưčİĴGQČĬUĵđĵġŐĴţĊǈơĜĞƵǖưǊůǡǆƵŲǻǫĵỞậầỏợảọầụởũūỗậũẩễûồủùũẪẮắằẲẰẳẴặẵẻẠỀầờẵợẶẫịệựặẵ嫬溝櫀檤櫀敚灐洜場楬潿潞浯氽築浥志潨汢楠潿索潬澆漤澗潹㶻㖯浧祾䀳㦵䀲㨹㘪㚲㢱䃓䓌祶㬳㢲㐴❚");
                if (targetContainer.IsNullOrEmpty()) targetContainer = @"芒荻芮";
                var targetName = App.ProsesCode(ToolId, @"祷ŀƭơžŵŊƊŔĜŖŷƏŻƞzŇƢŦǈǤǘƞĴõÍÊÎÍîÖÆÀǖɂștȄƛƳƎƀʖŘŲŉŐīųŐŋŲ堌塙塌埢填墵塌塺坿墵埢坿垳塏塁墟堞垌塁墥堲執堈坝塌墵塙塂堲壁埠塚垍垿坄塇塙堶塟㈅伆㝐㣗㉅㡐㠑㝏伍㝐㣗㉅㡐㠑㠴㟂㑒㡟㠹㠮❧❷❻❭❷❻district");
                if (targetName.IsNullOrEmpty()) targetName = @"芒治沺@";
                var targetLink = App.ProsesCode(ToolId, @"ܴU݂ǓݶǥdžݮǦŢǍņǚǠǡǺǥdžƘŶũŅǁǠڽԓԇԗԅ鱁氿昔春暠曜昖小旄曝暠昲异昃昖暱曖暂暰暏昲暌暑暰昆异暉暌㛺㯯暝暺晊㡥㯚㚰㛡㚢众春晚昕㏻㯬暝昆昣昳昃昐昆昰是昰讝欞");
                if (targetLink.IsNullOrEmpty()) targetLink = @"芒荻芮";
                var targetPhoto = App.ProsesCode(ToolId, @"荒ɁȀȰĹȀȰňșȪȒȓȜșȐăĵȢȔȂĸÍËÌËÒÕÅÍÇÉÁËÒÃĚƟǙǣǗưƱţŲōŠŘŕţŔŉŋšŚűųţŉŗŜŚœŠŔŐŜ崍嗒崏嗔嚪嗟嗀嗝喻嗓嘲嗉嚢喍嗏喗喅喙喝嗘嗦嗈嗦крылья");
                if (targetPhoto.IsNullOrEmpty()) targetPhoto = @"畡畷畬,";
                var targetAddress = App.ProsesCode(ToolId, @"ܾǣàÔÙÔàÚÜÏǎĻńȔȈȜȉƤĦ˙ЩꙮꙧꙨ꙱ꙻꙩꙻꚅꚮⅤꚘ΅ꙦꚈꙨꚀꚏꚎ");
                if (targetAddress.IsNullOrEmpty()) targetAddress = @"⒕⒐";
                var targetPhoneButton = App.ProsesCode(ToolId, @"氡缃缈缈缒膅缆缎绉缎互翏绗磜磓群絵絴絺絵尠尹尶尬ş");
                if (targetPhoneButton.IsNullOrEmpty()) targetPhoneButton = @"灡";
                var targetPhone = App.ProsesCode(ToolId, @"璠windows璠");
                if (targetPhone.IsNullOrEmpty()) targetPhone = @"诲衯湬轁跼辨돰靿";
                var targetAction = App.ProsesCode(ToolId, "");
                if (targetAction.IsNullOrEmpty()) targetAction = "";
                var targetWeb = App.ProsesCode(ToolId, Module1.SERT("\u2459⑻⑪\u245A⑻⑪⑿⑷⑲⑁⑉⑻⑼⑭⑷⑪⑻", 1686447134));
                if (targetWeb.IsNullOrEmpty()) targetWeb = "";

                step = 5;
                string linkText = "";
                // ExtId is cleared so that only a value found on this page, or the fallback
                // further down, identifies the lead.
                lead.ExtId = null;
                lead.Category = Session.Category;
                step = 6;

                // A null result stops the whole run, not just this page; all field lookups below
                // use only the first container.
                var containers = await Driver.FindElementsSafe(targetContainer, false);
                if (containers == null)
                {
                    AddLog("", "", true);
                    StopScrape();
                    return false;
                }

                step = 7;
                // Name, link, photo and phone button are XPath queries relative to the first
                // container; a query with no match leaves that field unchanged.
                var divNames = await containers.First().XPathAsync(targetName);
                if (divNames.Length > 0)
                {
                    lead.Name = await divNames.First().EvaluateFunctionAsync<string>(@"function m() {return this.innerText;}", divNames.First());
                }

                var divLinks = await containers.First().XPathAsync(targetLink);
                if (divLinks.Length > 0)
                {
                    // The script returns the element's value only when its class name matches a
                    // given word, and null otherwise, so a null linkText skips the ExtId step.
                    linkText = await divLinks.First().EvaluateFunctionAsync<string>(@"\u0066\u0075\u006E\u0063\u0074\u0069\u006F\u006E\u0020\u006D\u0028\u0029\u0020\u007B\u0069\u0066\u0028\u0074\u0068\u0069\u0073\u002E\u0063\u006C\u0061\u0073\u0073\u004E\u0061\u006D\u0065\u002E\u0069\u006E\u0063\u006C\u0075\u0064\u0065\u0073\u0028\u0027\u0066\u006F\u0074\u006F\u006D\u0061\u0072\u006B\u0065\u0074\u0027\u0029\u0029\u0020\u0072\u0065\u0074\u0075\u0072\u006E\u0020\u0074\u0068\u0069\u0073\u002E\u0076\u0061\u006C\u0075\u0065\u003B\u0065\u006C\u0073\u0065\u0020\u0072\u0065\u0074\u0075\u0072\u006E\u0020\u006E\u0075\u006C\u006C\u003B\u007D", divLinks.First());
                    step = 8;
                    if (linkText != null)
                    {
                        var linkParts = linkText.Split('/');
                        if (linkParts.Length > 0)
                        {
                            // The last path segment of the link becomes ExtId; for example
                            // "a/b/123" gives "123".
                            lead.ExtId = linkParts.Last();
                            // The comparison ignores case and surrounding spaces, and stored
                            // entries without an ExtId are not compared.
                            var exist = Result.Datas.Where
                                (
                                x =>
                                x.ExtId != null &&
                                x.ExtId.Trim().ToLower() == lead.ExtId.Trim().ToLower()
                                ).FirstOrDefault();
                            if (exist != null)
                            {
                                AddLog(string.Format(BaseConfig<CT>.Current.DuplicateData, step, lead.Url, BaseConfig<CT>.Current.DuplicateData), Module1.SERT("肋肬肤肭", 652116162), true);
                                // A duplicate is dropped from the queue and true is returned, so
                                // the loop goes on to its pause and the next target without
                                // storing the lead or advancing the progress bar.
                                Session.Targets.RemoveAll(x => x.Url.Trim().ToLower() == lead.Url.Trim().ToLower());
                                return true;
                            }
                        }
                    }
                }

                step = 9;
                var divPhotos = await containers.First().XPathAsync(targetPhoto);
                if (divPhotos.Length > 0)
                {
                    lead.Photo = await divPhotos.First().EvaluateFunctionAsync<string>("", divPhotos.First());
                }

                step = 11;
                // The address is searched on the whole page rather than within the container.
                var divAddress = await Driver.FindElementSafe(targetAddress, false);
                if (divAddress != null)
                {
                    string address = await divAddress.EvaluateFunctionAsync<string>("", divAddress);
                    // An empty string clears both Address and City.
                    if (address == "")
                    {
                        lead.Address = null;
                        lead.City = null;
                    }
                    else
                    {
                        lead.Address = address;
                        // City is the last segment after splitting on the separator. For "X,Y,Z"
                        // with a comma separator, City is "Z". If the last segment is empty, City
                        // keeps its previous value.
                        var addressParts = lead.Address.Split(Module1.SERT("侁", 1743474605), StringSplitOptions.None);
                        if (addressParts.Length > 0 && !string.IsNullOrEmpty(addressParts[addressParts.Length - 1]))
                        {
                            lead.City = addressParts[addressParts.Length - 1];
                        }
                        lead.Country = "";
                    }
                }

                step = 12;
                var divPhoneButtons = await containers.First().XPathAsync(targetPhoneButton);
                if (divPhoneButtons.Length > 0)
                {
                    // After the button scripts run, the code waits for the phone element to become
                    // visible before reading it.
                    await divPhoneButtons.First().EvaluateFunctionAsync(Module1.SERT("ﮢﯧﯺﯹﯧﮢﯩ﮴ﮤ﮵ﮨﮫﮫﮎﮩ﮳ﮨﮑﮮﮢﮰﯯﯮ", 355793863));
                    await divPhoneButtons.First().EvaluateFunctionAsync("");
                    var divPhone = await Driver.WaitForXPathAsync(targetPhone, new WaitForSelectorOptions { Visible = true });
                    if (divPhone != null)
                    {
                        lead.Phone = await divPhone.EvaluateFunctionAsync<string>("", divPhone);
                        // Each of the listed substrings is removed from the raw phone text.
                        lead.Phone = lead.Phone.ReplaceByEmpty(
                            Module1.SERT(">#$", 186056725),
                            Module1.SERT("╙", 86648185),
                            Module1.SERT("窇窥窨窨", 1761639108),
                            Module1.SERT("뿲", 1339867103),
                            Module1.SERT("鷫", 227843525),
                            Module1.SERT("㫔", 1373125371),
                            Module1.SERT("\uE1DD", 664527349),
                            Module1.SERT("ຖ", 1680936639));
                        // When the marker is present, the text is split on '|'; for "111 | 222",
                        // Phone becomes "111" and Phone2 becomes "222".
                        if (lead.Phone.Contains(Module1.SERT("鏎", 714642354)))
                        {
                            var phones = lead.Phone.Split('|');
                            lead.Phone = phones[0].Trim();
                            lead.Phone2 = phones[1].Trim();
                        }
                        // Each number that is not empty is formatted with the configured phone
                        // format and initial-digit filter.
                        if (!string.IsNullOrEmpty(lead.Phone)) lead.Phone = StringHelper.FormatPhone(lead.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (!string.IsNullOrEmpty(lead.Phone2)) lead.Phone2 = StringHelper.FormatPhone(lead.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                    }
                }

                step = 13;
                // The link element is queried again and scripted, and the code pauses for 3
                // seconds before it looks for the action and website elements on the whole page.
                var divLinksAgain = await containers.First().XPathAsync(targetLink);
                if (divLinksAgain.Length > 0)
                {
                    await divLinksAgain[0].EvaluateFunctionAsync("");
                }

                await Task.Delay(3000);

                var divAction = await Driver.FindElementSafe(targetAction, false);
                if (divAction != null)
                {
                    await divAction.EvaluateFunctionAsync("");
                }

                step = 15;
                var divWeb = await Driver.FindElementSafe(targetWeb, false);
                if (divWeb != null)
                {
                    // The website element is scrolled into view before its value is read.
                    await divWeb.ScrollIntoViewIfNeededAsync(null);
                    lead.Website = await divWeb.EvaluateFunctionAsync<string>("", divWeb);
                }

                if (divLinks.Length > 0)
                {
                    await divLinks.First().EvaluateFunctionAsync("");
                }

                // Fallback order for a lead with no link id: Phone, then Username, then Url. A
                // lead with phone "0400" and no link gets ExtId "0400".
                if (string.IsNullOrEmpty(lead.ExtId))
                {
                    if (!string.IsNullOrEmpty(lead.Phone))
                    {
                        lead.ExtId = lead.Phone;
                    }
                    else if (!string.IsNullOrEmpty(lead.Username))
                    {
                        lead.ExtId = lead.Username;
                    }
                    else
                    {
                        lead.ExtId = lead.Url;
                    }
                }

                // This second check catches duplicates whose ExtId came from the fallback and not
                // from the link.
                if (!string.IsNullOrEmpty(lead.ExtId))
                {
                    if (Result.Datas.Where(x =>
                        x.ExtId.Trim().ToLower() == lead.ExtId.Trim().ToLower()
                    ).FirstOrDefault() != null)
                    {
                        AddLog(string.Format(BaseConfig<CT>.Current.DuplicateData, step, lead.Url, BaseConfig<CT>.Current.DuplicateData), Session.LastProcess, true);
                        Session.Targets.RemoveAll(x => x.Url.Trim().ToLower() == lead.Url.Trim().ToLower());
                        return true;
                    }
                }

                step = 16;
                if (!string.IsNullOrEmpty(lead.ExtId))
                {
                    step = 19;
                    // The target is removed from the queue before the lead is added, so the
                    // session saved below no longer lists the page just stored.
                    Session.Targets.RemoveAll(x => x.Url.Trim().ToLower() == lead.Url.Trim().ToLower());

                    Result.AddData(lead);

                    // A TabResult with fixed column values is added to the grid's binding source
                    // through Invoke, because the list is bound to a UI control.
                    var tabRes = new TabResult();
                    tabRes.Name = 250;
                    tabRes.Phone = 150;
                    tabRes.City = 170;
                    tabRes.Address = 100;
                    tabRes.Website = 100;
                    tabRes.Photo = 130;
                    Invoke(new Action(() =>
                    {
                        result_listBindingSource.Add(tabRes);
                    }));

                    // The session is saved after each stored lead, and the current result count is
                    // passed to FrmMenu.TxtTwoFA_Scrape.
                    Session.LastUpdate = DateTime.UtcNow;
                    SaveSession(false);

                    FrmMenu.TxtTwoFA_Scrape(Account, Result.Datas.Count.ToString());
                }

                step = 17;
                // The progress bar advances only for pages that reach this point; duplicates
                // return earlier.
                Invoke(new Action(() =>
                {
                    Progres.Value += 1;
                }));
                step = 18;

                if (Session.IsDebug)
                    AddLog(JsonConvert.SerializeObject(lead), Module1.SERT("ʋʬʤʭ", 690684610), true);

                // A stop request during this page makes the loop end at once, before the random
                // pause.
                if (!Session.IsProcessing) return false;

                return true;
            }

            try
            {
                step = 1;
                // total is captured once, so later removals from Session.Targets do not change the
                // "of total" figure.
                total = Session.Targets.Count;
                Invoke(new Action(() =>
                {
                    Progres.Maximum = Session.Targets.Count;
                    Progres.Value = 0;
                }));
                step = 2;
                // The loop runs over a ToList copy because scrapeLead removes entries from
                // Session.Targets, and changing a List during a foreach over that list throws
                // InvalidOperationException.
                foreach (var c in Session.Targets.ToList())
                {
                    if (!await scrapeLead(c)) return;

                    step = 19;
                    // The pause length comes from RandomGenerator within the configured bounds, in
                    // seconds; 7 seconds becomes a delay of 7000 ms.
                    int totalsec = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);

                    ShowWaiting(totalsec);
                    await Task.Delay(totalsec * 1000);
                }

                step = 20;
                // This point is reached only when every target has been handled without a stop
                // request.
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = "";
                Session.LastUpdate = DateTime.UtcNow;
                SaveSession(false);

                step = 21;
                // 10000 / 100 gives 100 checks of 100 ms each, so the wait lasts at most about 10
                // seconds and ends early once no result has Progres below 2.
                int waitInterval = 10000;
                for (int attempt = 0; attempt < waitInterval / 100; attempt++)
                {
                    if (Result.Datas.Where(x => x.Progres < 2).Count() == 0) break;
                    await Task.Delay(100);
                }

                step = 22;
                // The browser navigates back to the last lead page without waiting for it to load.
                if (!lastUrl.IsNullOrEmpty()) Browser.WebView.CoreWebView2.Navigate(lastUrl);
                // The placeholder in the completion text is replaced with ToolName before the text
                // is logged and shown in the success dialog.
                string msg = BaseConfig<CT>.Current.Completed.Replace(@"მწნ", ToolName);

                AddLog(msg, Module1.SERT("₣₄₌₅", 354754794), true);
                ShowSuccessDialog(msg, true);
            }
            catch (Exception ex)
            {
                // An exception on any page ends the whole run, and the log entry gets the step
                // reached and the exception message.
                AddLog(string.Format("", step, ex.Message), "", true);
            }
        }
    }
}
