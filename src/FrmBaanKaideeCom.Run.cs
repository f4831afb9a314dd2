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
            if (Session.IsProcessing) await GetDetailAsync();
        }

        private void BtnOptions_Click(object sender, EventArgs e)
        {
            var cfg = Session.Cfg.Adapt<AppSettings>();
            using (var frm = new FrmBaanKaideeComSetting(Session))
            {
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) SaveSession(false);
                else Session.Cfg = cfg;
            }
        }

        /// <summary>GetDetailAsync's state for the whole run.</summary>
        private sealed class j
        {
            public FrmBaanKaideeCom gg;
            public int Total;

            internal void gh()
            {
                gg.Progres.Maximum = Total;
                gg.Progres.Value = 0;
            }
        }

        /// <summary>GetDetailAsync's state for one target: Dt, the lead read from it.</summary>
        private sealed class k
        {
            public j gi;
            public Lead Dt;
            public TabResult tabRes;

            internal bool gj(LeadTarget target) => target.Url == Dt.Url;

            internal bool gk(LeadTarget target) => gj(target);

            internal bool gl(Lead lead) => lead.ExtId == Dt.ExtId;

            internal bool gm(LeadTarget target) => gj(target);

            internal bool gn(LeadTarget target) => gj(target);

            internal void go()
            {
                foreach (var column in typeof(TabResult).GetProperties())
                    gi.gg.DgvResult.Columns[column.Name].Width = (int)column.GetValue(tabRes);
                gi.gg.AddResultRow(Dt);
            }
        }
    }
}
