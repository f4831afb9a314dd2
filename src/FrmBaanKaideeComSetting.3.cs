using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmBaanKaideeComSetting : UIEditForm
    {

        private AppSession Session;
        private bool SdhInit = false;

        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmBaanKaideeComSetting(AppSession session)
        {
            InitializeComponent();
            this.Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (this.SdhInit) this.SetFilterPhoneInitial();
        }

        private void FrmIndonesiaypComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(this.Session.Cfg);
            this.SdhInit = true;
            this.SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = this.IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int intErrLine = 0;
            try
            {
                intErrLine = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                intErrLine = 2;
                if (IntervalListMin.Text == "0") { IntervalListMin.Text = "3600"; }
                if (IntervalListMax.Text == "0") { IntervalListMax.Text = "3600"; }
                if (IntervalNextPageMin.Text == "0") { IntervalNextPageMin.Text = "3600"; }
                if (IntervalNextPageMax.Text == "0") { IntervalNextPageMax.Text = "3600"; }
                if (IntervalDetailMin.Text == "0") { IntervalDetailMin.Text = "3600"; }
                if (IntervalDetailMax.Text == "0") { IntervalDetailMax.Text = "3600"; }

                if (FilterUrls.Text.Right(1) == "\r\n") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                intErrLine = 3;
                Session.Cfg.Username = Username.Text;
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = this.IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug($"FrmIndonesiaypComSetting.btnOK_Click L{intErrLine} ERR:{ex.Message}");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (this.SdhInit) this.SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var T = BaseConfig<CT>.Current;
            Text = T.Options; TabOptions.Text = T.Options; TabFilters.Text = T.Filters;
            LblLogin.Text = T.Login; LblUsername.Text = T.Username; LblPassword.Text = T.Password; LblOptions.Text = T.Options; IsSaveOnlyHasPhone.Text = T.IsSaveOnlyHasPhone; LblInterval.Text = T.Interval;
            LblIntervalList.Text = T.GetList; LblIntervalNextPage.Text = T.NextPage; LblIntervalDetail.Text = T.GetDetail; LblSecond1.Text = T.Seconds; LblSecond2.Text = T.Seconds; LblSecond3.Text = T.Seconds; LblFilterUrls.Text = T.FilterBlockedUrls;
            BtnReset.Text = T.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            var strResult = "";
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("+", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!String.IsNullOrEmpty(PhoneFormat.Text) && !String.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    var strPhoneFormat = StringHelper.GetBetween(PhoneFormat.Text, "[", "]");
                    if (!String.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var mList = FilterPhoneInitial.Text.Split(",", StringSplitOptions.None);
                        var mResult = new System.Collections.Generic.List<string>();
                        foreach (var mValue in mList)
                        {
                            mResult.Add(strPhoneFormat + mValue + ";,");
                        }
                        strResult = String.Join("", mResult);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug($"FrmIndonesiaypComSetting.SetFilterPhoneInitial ERR:{ex.Message}");
            }
            FilterPhoneInitialInfo.Text = strResult + ";\r\n" + BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
