/*
 * Collects listings page by page from a WebView2-driven browser into Session.Targets until the
 * target limit is reached, no listings or next-page control are found, or an exception occurs.
 * Each pass looks up listing elements with a primary query and then a fallback, and runs scripts
 * on each element to read its name and URL. It also reads a location from the document by position
 * and adds a LeadTarget keyed on the URL's last segment when that key is new. The page number is
 * then read from the next-page control, and the link for the following number gets two scripts run
 * on it with random waits before Session.Page is incremented.
 */
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using Obsalin.Shared.Models.BaanKaideeCom;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class FrmBaanKaideeCom : FrmWithCallBack
    {
        public override async Task Start()
        {
            // Records the last stage reached, so the catch block can report where a parse, index
            // or script call failed.
            int step = 0;
            // One DataList is reused for every element, so a field that is not read again keeps
            // the previous element's value.
            var item = new DataList();
            try
            {
                // Each pass handles one results page. The loop only repeats through the continue
                // after a page link was found; every other path breaks or returns.
                while (true)
                {
                    step = 2;
                    var primaryElements = await WebView2Helper.FindElementsSafe(Driver, Module1.SERT("", 1629340185), true);
                    var fallbackElements = await WebView2Helper.FindElementsSafe(Driver, Module1.SERT("᷐᷐ᶛᶖᶉᶤᶜᶐᶑᶋᶞᶖᶑᶌᷗᶿᶛᶞᶋᶞ᷒ᶋᶚᶌᶋᶖᶛᷓᷟᷘᶓᶖᶌᶋ᷒ᶓᶞᶆᶐᶊᶋᷘᷖᶢ᷐ᶞ", 89005567), true);
                    // Primary results win when non-empty, otherwise the fallback is used. When
                    // both are empty the result is null, and the run logs and stops scraping.
                    var elements = primaryElements.Length != 0 ? primaryElements : fallbackElements.Length != 0 ? fallbackElements : null;
                    if (elements == null)
                    {
                        AddLog(Module1.SERT("", 1897057643), Module1.SERT("ᆶᆑᆙᆐ", 401609215), true);
                        StopScrape();
                        return;
                    }

                    step = 3;
                    int locationIndex = 0;
                    step = 4;
                    // Once the target count reaches the limit, the remaining elements are still
                    // iterated but nothing is read or added.
                    foreach (var element in elements)
                    {
                        if (Session.Targets.Count < Session.TargetLimit)
                        {
                            await element.EvaluateFunctionAsync(Module1.SERT("ﾝ\uFFD8ￅￆ\uFFD8ﾝￖﾋﾛﾊﾗﾔﾔﾱﾖﾌﾗﾮﾑﾝﾏ\uFFD0\uFFD1", 1539571704));
                            step = 5;
                            if (element != null)
                            {
                                item.Name = await element.EvaluateFunctionAsync<string>(Module1.SERT("҃ӆӛӘӆ҃ӈҏ҈҈҃ҔҲ҃ҞҒ", 799737062));
                                item.Url = await element.EvaluateFunctionAsync<string>(Module1.SERT("ኞዛ\u12C6ዅዛኞዕና\u1289ኞኝ", 841093883));
                            }

                            step = 6;
                            // Locations are queried from the whole document for every element.
                            // locationIndex starts at 0 on each page and advances only when
                            // locations exist, pairing the nth element with the nth location. An
                            // index past the end throws into the catch block.
                            var locations = await Driver.XPathAsync(Module1.SERT("", 1081649902));
                            if (locations.Length > 0)
                            {
                                string locationText = await locations[locationIndex].EvaluateFunctionAsync<string>(Module1.SERT("☏♊♗♔♊☏♄★☟☞☏☘☾☏☒☞", 1671439978), locations[locationIndex]);
                                // Takes the third split segment, so text with fewer than three
                                // segments throws. Location is set only when that segment contains
                                // the marker, and then to the text before the first separator.
                                string locationSegment = locationText.Split(Module1.SERT("풡", 925029547), StringSplitOptions.None)[2];
                                if (locationSegment.Contains(Module1.SERT("읣", 2055391043)))
                                {
                                    var locationParts = locationSegment.Split(Module1.SERT("\uDD50", 968613232), StringSplitOptions.None);
                                    if (locationParts != null)
                                    {
                                        item.Location = locationParts.First();
                                    }
                                }
                                locationIndex = locationIndex + 1;
                            }

                            step = 7;
                            if (!string.IsNullOrEmpty(item.Name))
                            {
                                step = 8;
                                // The external id is the text after the last separator in the URL.
                                // Listings seen again, including on later pages, are skipped by
                                // comparing this id.
                                string extId = item.Url.Split(Module1.SERT("ᮤ", 1106123657), StringSplitOptions.None).Last();
                                if (Session.Targets.Where(t => t.ExtId == extId).Count() == 0)
                                {
                                    Session.Targets.Add(new LeadTarget(extId, item.Name, item.Url, ToolCode, Session.SearchKeyword));
                                }
                            }
                        }
                    }

                    step = 9;
                    if (Session.IsDebug)
                    {
                        AddLog(string.Format(Module1.SERT("⼷⼆⼀⼂⽇⼜⽗⼚⽇⽊⽇⼜⽖⼚⽇⼂⼋⼂⼊⼂⼉⼓⼔⽇⽊⽇⼶⼒⼂⼒⼂⽇⼜⽕⼚⽇⼃⼆⼓⼆", 429207399), Session.Page, elements.Length, Session.Targets.Count), Module1.SERT("폞폹폱폸", 1509020567), true);
                    }

                    step = 10;
                    // A missing next-page control logs a message and ends the loop.
                    var nextPage = await WebView2Helper.FindElementSafe(Driver, Module1.SERT("", 516713408), true);
                    if (nextPage == null)
                    {
                        AddLog(BaseConfig<CT>.Current.LinkNextPageNotFound, Module1.SERT("", 37895714), true);
                        break;
                    }

                    step = 11;
                    // At the target limit nothing more is fetched and control reaches the final
                    // break.
                    if (Session.Targets.Count < Session.TargetLimit)
                    {
                        step = 12;
                        if (nextPage != null)
                        {
                            step = 13;
                            string pageNumber = await nextPage.EvaluateFunctionAsync<string>(Module1.SERT("", 1987691975));
                            step = 14;
                            // The control's text is parsed and incremented, so text "3" makes the
                            // code look up the link for page 4. Non-numeric text throws into the
                            // catch block.
                            int nextPageNumber = int.Parse(pageNumber) + 1;
                            pageNumber = nextPageNumber.ToString();
                            step = 15;
                            var pageLink = await WebView2Helper.FindElementSafe(Driver, Module1.SERT("", 111812407) + pageNumber + Module1.SERT("䘋䙱", 742147628), true);
                            if (pageLink != null)
                            {
                                step = 16;
                                await pageLink.EvaluateFunctionAsync(Module1.SERT("", 1999421275));
                                // Each delay is a fresh random draw between the configured bounds.
                                // The first is scaled by 1000 and the second by 2000, so a draw of
                                // 3 waits 3000 ms and 6000 ms respectively.
                                int firstDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                                await Task.Delay(firstDelay * 1000);
                                await pageLink.EvaluateFunctionAsync(Module1.SERT("", 856796583));
                                int secondDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                                await Task.Delay(secondDelay * 2000);
                                Session.Page = Session.Page + 1;
                                continue;
                            }
                            // A page link that cannot be found is logged, and the loop then ends
                            // at the break below.
                            AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("訏訨訠訩", 1701218886), true);
                        }
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the step number and message and are not rethrown, so
                // Start completes normally and StopScrape is not called on this path.
                AddLog(string.Format(Module1.SERT("〟〽〬〔〱〫〬へ〣と〥へぢへ〣ど〥", 1770467416), step, ex.Message), Module1.SERT("ᰚᰭᰭᰰᰭ", 1391795295), true);
            }
        }
    }
}
