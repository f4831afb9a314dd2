/*
 * Settings dialog that loads an AppSettings object into text boxes, a combo box and a check box,
 * and writes the edited values back into the session's Cfg. Load fills the controls through SetCfg
 * and only then sets SdhInit, so the phone-prefix handlers stay idle while the controls are first
 * filled. Phone format, prefix text and the save-only-with-phone box are written to Session.Cfg as
 * soon as they change. The remaining fields are written only by btnOK_Click, which also stamps
 * Session.LastUpdate. SetFilterPhoneInitial rebuilds a preview label from the chosen phone format
 * and the comma-separated prefixes.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmBaanKaideeComSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has run SetCfg, so that text and selection events raised while
        /// filling the controls do not rewrite the prefix box.
        /// </summary>
        private bool SdhInit;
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
            SdhInit = false;
            InitializeComponent();

            Session = session;

            // The tab pages are given the form's background colour so they blend with the dialog.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // Registering in App.TranslateForms lets the form be translated again later; the call
            // below applies the current language now.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            // The preview depends on the phone format, so it is rebuilt once the form has loaded.
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmBaanKaideeComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;

            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Only the controls get the defaults of a fresh AppSettings. The change handlers in this
        /// form still write into Session.Cfg whenever they run.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The step number goes into the debug message, so a logged failure shows which stage
            // threw.
            int step = 0;
            try
            {
                step = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;
                // Blank interval boxes get the defaults 1 and 3 so the conversions below have a
                // number to parse.
                if (IntervalListMin.Text == "") IntervalListMin.Text = "1";
                if (IntervalListMax.Text == "") IntervalListMax.Text = "3";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "1";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "3";
                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "1";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "3";
                // Only one trailing ";" is removed, so "a;b;;" becomes "a;b;".
                if (StringHelper.Right(FilterUrls.Text, 1) == ";") FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);

                step = 3;
                Session.Cfg.Username = Username.Text;
                // The password box is blanked by SetCfg, so an empty box keeps the stored
                // encrypted password and only newly typed text replaces it.
                if (Password.Text != "") Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // If a box holds non-numeric text, Convert.ToInt32 throws and control jumps to the
                // catch. Fields assigned before the failure keep their new values, later ones and
                // LastUpdate are left unchanged.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;

                // Reached only when every assignment above succeeded.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug($"{step}) {ex.Message}", nameof(btnOK_Click));
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // Selects the list entry whose text exactly matches the stored format string.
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
            CT ct = BaseConfig<CT>.Current;
            Text = ct.Options;
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;

            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;

            BtnReset.Text = ct.ResetDefault;
        }

        /// <summary>
        /// Normalises the prefix box and stores it in Session.Cfg, then fills
        /// FilterPhoneInitialInfo with one sample number per prefix.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string tmpInitial = "";
            try
            {
                // Replacing characters resets the caret, so its position is saved and put back.
                // Each comma is swapped for exactly one character, so the length and the saved
                // position stay valid.
                int caret = FilterPhoneInitial.SelectionStart;
                // ASCII commas become full-width commas, and the split below splits only on the
                // full-width comma.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(",", "，");
                FilterPhoneInitial.SelectionStart = caret;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The sample prefix is the part of the phone format text that
                    // StringHelper.GetBetween gives for the markers "phone=" and "&".
                    string left = StringHelper.GetBetween(PhoneFormat.Text, "phone=", "&");
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // StringSplitOptions.None keeps empty entries, so "1，，2" gives three
                        // samples, one of them holding only the format part. For "1,2", entered as
                        // ASCII commas, the list holds left+"1（…）" and left+"2（…）", joined with
                        // "、".
                        string[] arrTmp = FilterPhoneInitial.Text.Split("，", StringSplitOptions.None);
                        List<string> listInitial = new List<string>();
                        foreach (string initialTmp in arrTmp)
                        {
                            listInitial.Add(left + initialTmp + "（…）");
                        }
                        tmpInitial = string.Join("、", listInitial);
                    }
                }

            }
            catch (Exception ex)
            {
                App.Debug($"{ex.Message}", nameof(SetFilterPhoneInitial));
            }

            // Runs even after an exception or when either field is empty. In those cases the label
            // shows only the translated PhoneInitial hint after a line break.
            FilterPhoneInitialInfo.Text = tmpInitial + "\r\n(" + BaseConfig<CT>.Current.PhoneInitial;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form is disposed.
        /// </summary>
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
