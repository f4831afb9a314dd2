/*
 * Builds a tool window with an input row, a browser, a results grid with a log beside it, a
 * progress bar and a status line, filling the inputs and earlier results from the AppSession. The
 * session is kept as a JSON file named after the tool code next to the executable: LoadSession
 * reads it, SaveSession writes it on stop and on each timer tick during a run. BeginScrape and
 * StopScrape switch Session.IsProcessing and which buttons are enabled. Driver is set only after
 * OnLoad's awaited WebView2 setup, so it is null before then.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.AxUI;
using Obsalin.Shared.Models.BaanKaideeCom;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// The base of a tool window: the session's inputs, the browser and its DevTools context, the results
    /// grid, the log, the progress bar, and the session saved while a run goes on. The tool gathers its
    /// targets in Start().
    /// </summary>
    public abstract class FrmWithCallBack : UIForm
    {
        protected readonly UITextBox SearchKeyword = new UITextBox { Width = 160 };
        protected readonly UITextBox Category = new UITextBox { Width = 120 };
        protected readonly UITextBox TargetLimit = new UITextBox { Width = 60 };
        protected readonly UICheckBox IsDebug = new UICheckBox { Text = "Debug", AutoSize = true };
        protected readonly UISymbolButton BtnStart = new UISymbolButton { Text = "Start" };
        protected readonly UISymbolButton BtnStop = new UISymbolButton { Text = "Stop", Enabled = false };
        protected readonly UISymbolButton BtnOptions = new UISymbolButton { Text = "Options" };
        protected readonly AxBrowser Browser = new AxBrowser { Dock = DockStyle.Fill };
        protected readonly UIDataGridView DgvResult = new UIDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };
        protected readonly UITextBox TxtLog = new UITextBox { Multiline = true, Dock = DockStyle.Right, Width = 420, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        protected readonly UIProcessBar Progres = new UIProcessBar { Dock = DockStyle.Bottom, Height = 16 };
        protected readonly UILabel LblStatus = new UILabel { Dock = DockStyle.Bottom, Height = 22 };
        /// <summary>
        /// Saves the session every 10 s, enabled from BeginScrape to StopScrape.
        /// </summary>
        protected readonly Timer timerSaveSetting = new Timer { Interval = 10000 };

        protected FrmWithCallBack(AppSession session)
        {
            Session = session;
            // Datas is the session's own results list, so leads added through Result are in the
            // session without copying.
            Result = new ResultData { Datas = session.Results };
            Text = session.Name;
            Size = new Size(1200, 800);
            var inputs = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            inputs.Controls.AddRange(new Control[]
            {
                new UILabel { Text = "Keyword", AutoSize = true }, SearchKeyword, new UILabel { Text = "Category", AutoSize = true }, Category,
                new UILabel { Text = "Target limit", AutoSize = true }, TargetLimit, IsDebug, BtnStart, BtnStop, BtnOptions,
            });
            var results = new Panel { Dock = DockStyle.Bottom, Height = 220 };
            results.Controls.AddRange(new Control[] { DgvResult, TxtLog });
            // Browser is docked last, so it fills the space the docked panels leave.
            Controls.AddRange(new Control[] { Browser, results, Progres, LblStatus, inputs });
            // Each column's name is both key and header; AddResultRow and ShowResult look columns
            // up by these names.
            foreach (var column in typeof(TabResult).GetProperties()) DgvResult.Columns.Add(column.Name, column.Name);

            SearchKeyword.Text = session.SearchKeyword;
            Category.Text = session.Category;
            TargetLimit.Text = session.TargetLimit.ToString();
            IsDebug.Checked = session.IsDebug;
            // Shows the results restored from the session.
            Result.Datas.ForEach(AddResultRow);
            BtnStop.Click += (sender, e) => StopScrape();
            timerSaveSetting.Tick += (sender, e) => SaveSession(false);
        }

        public AppSession Session { get; }
        public WebView2DevToolsContext Driver { get; private set; }
        public ResultData Result { get; }
        public object FrmMenu { get; set; }
        public Account Account { get; set; }
        public string ToolCode => Session.Code;
        public string ToolName => Session.Name;
        /// <summary>
        /// Null when the app settings lack the key.
        /// </summary>
        public string UrlUtama { get; set; } = ConfigurationManager.AppSettings["UrlUtama"];

        /// <summary>Gathers the targets of the page that the browser shows into Session.Targets.</summary>
        public abstract Task Start();

        /// <summary>
        /// For code "BaanKaideeCom" this gives BaanKaideeCom.session.json in the program's base
        /// directory.
        /// </summary>
        public static string SessionFile(string code) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, code + ".session.json");

        /// <summary>The session that SaveSession wrote for the tool, or a new one.</summary>
        public static AppSession LoadSession(string code, string name) =>
            File.Exists(SessionFile(code))
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile(code)))
                : new AppSession(code, name, new AppSettings());

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            await Browser.WebView.EnsureCoreWebView2Async();
            // Driver exists only from here on; the queries in GetDetailAsync use it.
            Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
            Browser.WebView.CoreWebView2.Navigate(UrlUtama);
        }

        /// <summary>Takes the inputs into the session and marks it as processing.</summary>
        protected void BeginScrape()
        {
            Session.SearchKeyword = SearchKeyword.Text;
            Session.Category = Category.Text;
            // A limit that isn't a whole number keeps the previous value.
            Session.TargetLimit = int.TryParse(TargetLimit.Text, out int limit) ? limit : Session.TargetLimit;
            Session.IsDebug = IsDebug.Checked;
            Session.IsProcessing = true;
            SetRunning(true);
            timerSaveSetting.Enabled = true;
        }

        /// <summary>Ends the run and saves the session as it ends.</summary>
        public void StopScrape()
        {
            Session.IsProcessing = false;
            timerSaveSetting.Enabled = false;
            SetRunning(false);
            SaveSession(false);
        }

        private void SetRunning(bool running)
        {
            BtnStart.Enabled = !running;
            BtnOptions.Enabled = !running;
            BtnStop.Enabled = running;
        }

        /// <summary>Shows the line in the log; with save, keeps it in the session too.</summary>
        public void AddLog(string message, string type, bool save)
        {
            var log = new Log { Time = DateTime.Now, Type = type, Message = message };
            if (save) Session.Logs.Add(log);
            TxtLog.AppendText($"{log.Time:HH:mm:ss} [{type}] {message}\r\n");
        }

        /// <summary>Writes the session, with its results and logs, where LoadSession reads it. Every caller passes false for log.</summary>
        public void SaveSession(bool log)
        {
            // Results and logs are handed to the session before it is serialized.
            Session.SetData(Result.Datas, Session.Logs);
            File.WriteAllText(SessionFile(ToolCode), JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        /// <summary>
        /// For 5 seconds this shows "Interval: 5 seconds".
        /// </summary>
        public void ShowWaiting(int seconds) => LblStatus.Text = $"{BaseConfig<CT>.Current.Interval}: {seconds} {BaseConfig<CT>.Current.Seconds}";

        /// <summary>
        /// One cell per column, taken from the Lead property of the same name; every TabResult
        /// column name exists on Lead.
        /// </summary>
        protected void AddResultRow(Lead lead) =>
            DgvResult.Rows.Add(DgvResult.Columns.Cast<DataGridViewColumn>().Select(c => typeof(Lead).GetProperty(c.Name).GetValue(lead)).ToArray());

        public class ResultData
        {
            public List<Lead> Datas { get; set; }

            /// <summary>
            /// Appends without checking for duplicates; GetDetailAsync checks ExtId before calling
            /// it.
            /// </summary>
            public void AddData(Lead lead) => Datas.Add(lead);
        }
    }
}
