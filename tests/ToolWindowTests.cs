/*
 * Drives the tool window over local HTML pages. The tests press its buttons or call its private
 * BeginScrape and GetDetailAsync by reflection, wait for the work to end, and then check the
 * session, the result and the controls.
 */
using System.Linq;
using System.Windows.Forms;
using Obsalin.Shared.Models.BaanKaideeCom;
using Xunit;

namespace Obsalin.Tests
{
    public class ToolWindowTests
    {
        /// <summary>
        /// This shared detail page serves both as the window's start page and as a target's URL.
        /// </summary>
        private static readonly string Detail = Ui.Page("detail", "<h1>Condo near BTS</h1><img class='cover-avatar rounded-circle' src='a.png'>");

        [Fact]
        public void WindowOpensUrlUtamaInItsBrowser() => Ui.Run(() =>
        {
            var frm = Ui.Open("TestOpen", Ui.Page("open", "<p>Listing of the day</p>"));

            // The page's text is read from the first child of Browser's first child.
            Assert.Equal("Listing of the day", Ui.Get<Control>(frm, "Browser").Controls[0].Controls[0].Text);
            frm.Close();
        });

        [Fact]
        public void StartOnAListingPageLogsNotFoundAndStops() => Ui.Run(() =>
        {
            var frm = Ui.Open("TestStart", Ui.Page("list", "<div class='ad'><a href='d1.html'>Condo</a></div>"));
            Ui.Get<TextBox>(frm, "SearchKeyword").Text = "condo";

            Ui.Get<Button>(frm, "BtnStart").PerformClick();
            // Start comes back enabled when the run ends, so this waits for the whole run.
            Ui.Until(() => Ui.Get<Button>(frm, "BtnStart").Enabled);

            Assert.Equal("condo", frm.Session.SearchKeyword);
            Assert.False(frm.Session.IsProcessing);
            Assert.Empty(frm.Session.Targets);
            // A listing page yields no targets and one log entry with an empty message.
            Assert.Equal("", frm.Session.Logs.Single().Message);
            Assert.False(Ui.Get<Button>(frm, "BtnStop").Enabled);
            frm.Close();
        });

        [Fact]
        public void StopEndsARunBeforeTheNextTarget() => Ui.Run(() =>
        {
            var frm = Ui.Open("TestStop", Detail, s => s.Targets.Add(new LeadTarget("1", "Condo", Detail, "TestStop", "")));

            Ui.Call(frm, "BeginScrape");
            // The task is kept, not awaited, so Stop is pressed while the run is still pending.
            // Ui.Await then pumps messages until it ends.
            var run = Ui.Call(frm, "GetDetailAsync");
            Ui.Get<Button>(frm, "BtnStop").PerformClick();
            Ui.Await(run);

            Assert.False(frm.Session.IsProcessing);
            Assert.Single(frm.Session.Targets);
            Assert.Empty(frm.Result.Datas);
            Assert.True(Ui.Get<Button>(frm, "BtnStart").Enabled);
            frm.Close();
        });

        [Fact]
        public void GetDetailGathersTheSellerAndTheNextStartShowsIt() => Ui.Run(() =>
        {
            string sold = Ui.Page("gone", "<div class='profile-name'>Not here</div>");
            var frm = Ui.Open("TestDetail", Detail, s =>
            {
                // Zero intervals keep waits out of the run. Both targets leave the queue, but only
                // the one on the detail page is expected to give a lead.
                s.Cfg.IntervalDetailMin = s.Cfg.IntervalDetailMax = 0;
                s.Targets.Add(new LeadTarget("9", "Gone", sold, "TestDetail", ""));
                s.Targets.Add(new LeadTarget("1", "Condo", Detail, "TestDetail", ""));
            });
            Ui.Get<TextBox>(frm, "Category").Text = "Condo";

            Ui.Call(frm, "BeginScrape");
            Ui.Await(Ui.Call(frm, "GetDetailAsync"));
            frm.Close();

            Assert.Empty(frm.Session.Targets);
            var lead = Assert.Single(frm.Result.Datas);
            Assert.Equal(new[] { "1", "Condo", Detail, "Condo" }, new[] { lead.ExtId, lead.Name, lead.Url, lead.Category });
            // A new window on the same session code shows the saved lead and restores the
            // category, so both were persisted.
            var next = new FrmBaanKaideeCom(FrmWithCallBack.LoadSession("TestDetail", "TestDetail"));
            var grid = Ui.Get<DataGridView>(next, "DgvResult");
            Assert.Equal("Condo", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Name"].Value);
            Assert.Equal("Condo", Ui.Get<TextBox>(next, "Category").Text);
            next.Dispose();
        });
    }
}
