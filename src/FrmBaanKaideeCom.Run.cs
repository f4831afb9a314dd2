/*
 * Wires the tool window's buttons: Start takes the inputs, lets Start() gather targets, then reads
 * details only if the run wasn't stopped meanwhile. Options edits the settings in a dialog. The
 * nested classes hold the form, count and current lead for the methods that GetDetailAsync passes
 * to Invoke and RemoveAll.
 */
using System;
using Mapster;
using Obsalin.Shared.Models.BaanKaideeCom;

namespace Obsalin
{
    public partial class FrmBaanKaideeCom
    {
        public FrmBaanKaideeCom(AppSession session) : base(session)
        {
            BtnStart.Click += BtnStart_Click;
            BtnOptions.Click += BtnOptions_Click;
        }

        private async void BtnStart_Click(object sender, EventArgs e)
        {
            BeginScrape();
            await Start();
            // Pressing Stop during Start clears IsProcessing, and the detail pass is skipped.
            if (Session.IsProcessing) await GetDetailAsync();
        }

        private void BtnOptions_Click(object sender, EventArgs e)
        {
            // A copy taken before the dialog; on Cancel it becomes Session.Cfg again, dropping any
            // change made meanwhile.
            var cfg = Session.Cfg.Adapt<AppSettings>();
            using (var frm = new FrmBaanKaideeComSetting(Session))
            {
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) SaveSession(false);
                else Session.Cfg = cfg;
            }
        }

        /// <summary>GetDetailAsync's state for the whole run.</summary>
        private sealed class DetailRun
        {
            public FrmBaanKaideeCom Form;
            public int Total;

            internal void ResetProgress()
            {
                // Maximum is set before Value is reset.
                Form.Progres.Maximum = Total;
                Form.Progres.Value = 0;
            }
        }

        /// <summary>GetDetailAsync's state for one target: Dt, the lead read from it.</summary>
        private sealed class DetailTarget
        {
            public DetailRun Run;
            public Lead Dt;
            public TabResult tabRes;

            internal bool IsSameUrl(LeadTarget target) => target.Url == Dt.Url;

            internal bool IsSameExtId(Lead lead) => lead.ExtId == Dt.ExtId;

            internal void ShowResult()
            {
                // Each TabResult property names a grid column and holds its width; the lookup by
                // name relies on the columns the base constructor adds from the same properties.
                foreach (var column in typeof(TabResult).GetProperties())
                    Run.Form.DgvResult.Columns[column.Name].Width = (int)column.GetValue(tabRes);
                Run.Form.AddResultRow(Dt);
            }
        }
    }
}
