/*
 * Works through the queued targets one by one, opening each URL in the browser and reading the
 * seller's fields from the page through DevTools element queries. A page that yields a new lead
 * adds it to the results, the grid and the saved session. Each handled target leaves
 * Session.Targets, whether it gave a lead, had no detail, had no seller link or repeated an ExtId,
 * so the list keeps only those still to visit. Clearing Session.IsProcessing ends the loop early
 * and skips the closing steps. After a full pass the run is stopped, the session saved and a
 * completion dialog shown, while any exception is logged with the step reached.
 */
using Mapster;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Obsalin.AxUI;
using Obsalin.Shared.Models.BaanKaideeCom;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Obsalin
{
	public partial class FrmBaanKaideeCom : FrmWithCallBack
	{
		/// <summary>
		/// Call site built on first use and kept for later runs; FrmMenu is typed object, so the
		/// member call (its name from SERT) with the Account and the result count is bound at run
		/// time.
		/// </summary>
		private static CallSite<Action<CallSite, object, Account, string>> menuUpdateSite;

		private async Task GetDetailAsync()
		{
			// The stage reached; only the catch block reads it, to tell where a failure happened.
			int step = 0;
			// Stays empty unless the loop finishes.
			Session.LastProcess = "";
			// Holds the last target's URL, which the browser opens again once the loop ends.
			string detailUrl = "";
			try
			{
				var run = new DetailRun();
				run.Form = this;
				step = 1;
				int intProc = 0;
				// The count at the start; targets removed later don't lower the progress bar's
				// maximum.
				run.Total = Session.Targets.Count;
				Invoke(new Action(run.ResetProgress));
				step = 2;
				// The loop runs over a copy because RemoveAll below shrinks Session.Targets while
				// it goes on, and enumerating the changing list itself would throw.
				List<LeadTarget> targets = Session.Targets.ToList();
				foreach (LeadTarget item in targets)
				{
					var detail = new DetailTarget();
					detail.Run = run;
					if (!Session.IsProcessing)
					{
						return;
					}
					step = 3;
					// Mapster copies the same-named properties (ExtId, Name, Url, Search) into a
					// new Lead.
					detail.Dt = item.Adapt<Lead>();
					intProc += 1;
					detailUrl = detail.Dt.Url;
					AddLog(string.Format(Module1.SERT("", 222799560), BaseConfig<CT>.Current.GetDetail, intProc, detail.Run.Total, detail.Dt.Url), Module1.SERT("偪偍偅偌", 2107723811), true);
					// Waits for the navigation to end or for 30 s, whichever comes first, so a
					// slow page is read as it stands, then gives the page half a second more.
					await Browser.NavigateAndWaitAsync(detail.Dt.Url, 30000);
					await Task.Delay(500);
					if (!Session.IsProcessing)
					{
						return;
					}
					// Search is replaced by the run's keyword.
					detail.Dt.Search = Session.SearchKeyword;
					step = 4;
					var tabSearch = await Driver.FindElementSafe(Module1.SERT("쮌쮌쯐쯓쯂쯍쯸쯗쯆쯛쯗쮋쮊쮞쮄얡얎얎얃얒얁쮃엧얂엫얽얹언얀얓얢양얋어얖엫얧얛얰얶엪얎얤얢양얀얧엪얺얈양쮄쯾", 27970467), true);
					var nameEl = await Driver.FindElementSafe(".profile-name", true);
					var webEl = await Driver.FindElementSafe(".mem-detail", true);
					// When any of the three selectors matches, the target is logged as having no
					// detail and dropped.
					var pageEl = tabSearch ?? nameEl ?? webEl;
					if (pageEl != null)
					{
						AddLog(string.Format(Module1.SERT("", 1242141137), step, detail.Dt.Url, BaseConfig<CT>.Current.DetailDataNotFound), Module1.SERT("", 1148823024), true);
						Session.Targets.RemoveAll(detail.IsSameUrl);
					}
					else
					{
						step = 5;
						string externalId = "";
						var linkEl = await Driver.FindElementSafe("div > a[target='_blank']", true);
						if (linkEl != null)
						{
							// ExtId is the part of the link attribute after the last first
							// separator, cut before the first second separator.
							externalId = await linkEl.GetAttributeAsync<string>(Module1.SERT("꼩꼳꼤꼧", 82161473));
							string lastPart = externalId.Split(Module1.SERT("\uD7C7", 29677544), StringSplitOptions.None).Last();
							string extId = lastPart.Split(Module1.SERT("厽", 1829327746), StringSplitOptions.None).First();
							detail.Dt.ExtId = extId;
						}
						step = 6;
						// Without an ExtId the duplicate check below can't work, so the target is
						// dropped.
						if (string.IsNullOrEmpty(detail.Dt.ExtId))
						{
							AddLog(string.Format(Module1.SERT("", 884684798), step, detail.Dt.Url, BaseConfig<CT>.Current.LinkToUserNotFound), Module1.SERT("➏➸➸➥➸", 1316235210), true);
							Session.Targets.RemoveAll(detail.IsSameUrl);
						}
						else
						{
							step = 7;
							string name = "";
							var titleEl1 = await Driver.FindElementSafe(Module1.SERT("", 694678294), true);
							var titleEl2 = await Driver.FindElementSafe(Module1.SERT("''la~SHli|i%|m{|al5/{mddmz%xzgnadm/U''{xifSkgf|iaf{ H|qxm$(/Jglq;%Cialmm/!U", 306905096), true);
							var titleEl = titleEl1 ?? titleEl2;
							// Read second, titleEl2's text wins when both match; Name keeps its
							// mapped value when neither does.
							if (titleEl1 != null)
							{
								name = await titleEl1.GetInnerTextAsync();
							}
							if (titleEl2 != null)
							{
								name = await titleEl2.GetInnerTextAsync();
							}
							if (titleEl != null)
							{
								detail.Dt.Name = name;
							}
							step = 8;
							string city = "";
							string address = "";
							var addressEl1 = await Driver.FindElementSafe(Module1.SERT("⫅⫅⪙⪚⪋⪄⪱⪞⪏⪒⪞⫂⫃⫗⫍⓿ⓙ⒫Ⓛ⓳⒢⓭⫍⪷⫅⪌⪅⪆⪆⪅⪝⪃⪄⪍⫇⪙⪃⪈⪆⪃⪄⪍⫐⫐⪙⪚⪋⪄", 1293691626), true);
							var addressEl2 = await Driver.FindElementSafe(Module1.SERT("┴┴╨╫╺╵╀╯╾╣╯┳┲┦┼⬎⬨⭚⬰⬂⭓⬜⬀⬸⬫⬚⬩⬳┼╆┴╽╴╷╷╴╬╲╵╼┶╨╲╹╷╲╵╼┡┡╨╫╺╵", 1543972123), true);
							if (addressEl1 != null)
							{
								address = await addressEl1.GetInnerTextAsync();
								// City is the address text after its last separator; addressEl2 is
								// read second and wins.
								city = address.Split(Module1.SERT("⧝", 918891005), StringSplitOptions.None).Last();
							}
							if (addressEl2 != null)
							{
								address = await addressEl2.GetInnerTextAsync();
								city = address.Split(Module1.SERT("❛", 910698363), StringSplitOptions.None).Last();
							}
							var addressEl = addressEl1 ?? addressEl2;
							if (addressEl != null)
							{
								detail.Dt.Address = address;
								detail.Dt.City = city;
							}
							step = 14;
							var websiteEl = await Driver.FindElementSafe(Module1.SERT("", 1024411545), true);
							if (websiteEl != null)
							{
								string websitePath = await websiteEl.GetAttributeAsync<string>(Module1.SERT("颐颊额颞", 810260728));
								// UrlUtama is put before the attribute value, making a path an
								// absolute address.
								detail.Dt.Website = string.Concat(UrlUtama, websitePath);
							}
							step = 20;
							var showPhoneButton = await Driver.FindElementSafe(Module1.SERT("⪺⪺⫴⫎⫕⫴⫧⫼⫴⪸⫹⫴⫷⫰⫹⪵⪨⪵⪲⫥⫽⫺⫻⫰⪵⫶⫴⫹⫹⪲⫈", 1095314069), true);
							if (showPhoneButton != null)
							{
								// The phone elements are queried only after this click and a
								// one-second wait.
								await showPhoneButton.ClickAsync(null);
								await Task.Delay(1000);
							}
							var phoneEl1 = await Driver.FindElementSafe(Module1.SERT("", 542230503), true);
							var phoneEl2 = await Driver.FindElementSafe(Module1.SERT("", 1597866545), true);
							// Here the first selector is preferred, unlike the title and address.
							var phoneEl = phoneEl1 ?? phoneEl2;
							if (phoneEl != null)
							{
								detail.Dt.Phone = await phoneEl.GetInnerTextAsync();
							}
							if (!string.IsNullOrEmpty(detail.Dt.Phone))
							{
								// Example: "081-234-5678" with format "phone=+66&" and initials
								// "08" gives digits 0812345678, number 812345678 after the leading
								// zero is trimmed, a match on "0812345678", and "+66812345678"; a
								// phone matching none of the initials gives "".
								detail.Dt.Phone = StringHelper.FormatPhone(detail.Dt.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
							}
							step = 22;
							var photoEl = await Driver.FindElementSafe("img.cover-avatar.rounded-circle, img[alt=Profile]", true);
							if (photoEl != null)
							{
								detail.Dt.Photo = await photoEl.GetAttributeAsync(Module1.SERT("偃偂偓", 693391408));
							}
							step = 24;
							detail.Dt.Country = Module1.SERT("", 639028778);
							detail.Dt.Category = Session.Category;
							step = 27;
							// Compared against every result, including those restored from the
							// saved session.
							Lead tmpLead = Result.Datas.Where(detail.IsSameExtId).FirstOrDefault();
							if (tmpLead != null)
							{
								AddLog(string.Format(Module1.SERT("", 1486849560), step, detail.Dt.Url, BaseConfig<CT>.Current.DuplicateData), Module1.SERT("\uF7C8\uF7EF\uF7E7\uF7EE", 1613690753), true);
								Session.Targets.RemoveAll(detail.IsSameUrl);
							}
							else
							{
								step = 28;
								// Removed before the save below, so the session lists it only
								// among the results.
								Session.Targets.RemoveAll(detail.IsSameUrl);
								detail.tabRes = new TabResult
								{
									Name = 250,
									Phone = 120,
									City = 100,
									Address = 350,
									Country = 100,
									Website = 200,
									Search = 100
								};
								// ShowResult sets the column widths and adds the row on the UI
								// thread.
								Invoke(new Action(detail.ShowResult));
								Result.AddData(detail.Dt);
								Session.LastUpdate = DateTime.Now;
								// Saves right away so a kept lead survives a crash.
								SaveSession(false);
								if (menuUpdateSite == null)
								{
									CSharpArgumentInfo[] argumentInfo = new CSharpArgumentInfo[3];
									argumentInfo[0] = CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null);
									argumentInfo[1] = CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null);
									argumentInfo[2] = CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null);
									menuUpdateSite = CallSite<Action<CallSite, object, Account, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, Module1.SERT("", 1760190181), null, typeof(FrmBaanKaideeCom), argumentInfo));
								}
								menuUpdateSite.Target(menuUpdateSite, FrmMenu, Account, Result.Datas.Count.ToString());
								step = 29;
								Invoke(new Action(() =>
								{
									// Only kept leads move the bar, so a run that drops targets
									// ends below the maximum.
									Progres.Value = Progres.Value + 1;
								}));
								step = 30;
								if (Session.IsDebug)
								{
									AddLog(JsonConvert.SerializeObject(detail.Dt), Module1.SERT("좼좛좓좚", 1903216885), true);
								}
								if (!Session.IsProcessing)
								{
									return;
								}
							}
						}
					}
					step = 31;
					// A whole number of seconds from min to max, both included, waited after every
					// target, kept or not.
					int waitSeconds = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
					ShowWaiting(waitSeconds);
					await Task.Delay(waitSeconds * 1000);
				}
				step = 32;
				// StopScrape clears IsProcessing, disables the save timer and saves; the session
				// is saved again below once LastProcess is set.
				StopScrape();
				timerSaveSetting.Enabled = false;
				Session.LastProcess = Module1.SERT("", 682338205);
				Session.LastUpdate = DateTime.Now;
				SaveSession(false);
				step = 33;
				int waitTimeout = 10000;
				// Polls every 100 ms, 100 times at most (10 s), until no lead's Progres is below
				// 2, then goes on either way.
				for (int waitCount = 0; waitCount < waitTimeout / 100; waitCount++)
				{
					if (Result.Datas.Count(x => x.Progres < 2) == 0)
					{
						break;
					}
					await Task.Delay(100);
				}
				step = 34;
				// Navigates without waiting for the page.
				Browser.WebView.CoreWebView2.Navigate(detailUrl);
				// %Time% in the text is replaced by the tool's name.
				string text = BaseConfig<CT>.Current.Completed.Replace("%Time%", ToolName);
				AddLog(text, Module1.SERT("\uF183\uF1A4\uF1AC\uF1A5", 1128067530), true);
				ShowSuccessDialog(text, true);
			}
			catch (Exception ex)
			{
				// Logs the step reached and the message; the loop doesn't resume.
				AddLog(string.Format(Module1.SERT("", 27519722), step, ex.Message), Module1.SERT("尓尤尤尹尤", 1601920086), true);
			}
		}
	}
}
