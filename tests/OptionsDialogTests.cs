/*
 * Tests the options dialog: a helper opens it from the Options button and runs checks inside it,
 * and the test then reads the session back to see what OK stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class OptionsDialogTests
    {
        /// <summary>Presses Options on the window and hands the dialog, once shown, to act.</summary>
        private static void InDialog(FrmBaanKaideeCom frm, Action<FrmBaanKaideeComSetting> act)
        {
            Exception error = null;
            // Started before the click, the timer keeps looking every 50 ms for a visible settings
            // dialog while the click is being handled. It stops once it finds one, so act runs
            // once.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<FrmBaanKaideeComSetting>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Stop();
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    // A failing check closes the dialog so the click can finish. The exception is
                    // kept and thrown after PerformClick.
                    error = ex;
                    dialog.Close();
                }
            };
            timer.Start();
            Ui.Get<Button>(frm, "BtnOptions").PerformClick();
            if (error != null) throw error;
        }

        private static string Text(FrmBaanKaideeComSetting dialog, string name) => Ui.Get<Control>(dialog, name).Text;

        private static void Type(FrmBaanKaideeComSetting dialog, string name, string text) => Ui.Get<Control>(dialog, name).Text = text;

        [Fact]
        public void OptionsShowTheSettingsResetToDefaultsAndKeepWhatOkWrites() => Ui.Run(() =>
        {
            var frm = Ui.Open("TestOptions", Ui.Page("options", "<p>Options</p>"), s =>
            {
                s.Cfg.Username = "somchai";
                s.Cfg.IntervalListMax = 9;
                s.Cfg.PhoneFormat = "phone=+66&";
            });

            InDialog(frm, dialog =>
            {
                Assert.Equal("somchai", Text(dialog, "Username"));
                Assert.Equal("9", Text(dialog, "IntervalListMax"));
                Assert.Equal("phone=+66&", Text(dialog, "PhoneFormat"));

                Ui.Get<Button>(dialog, "BtnReset").PerformClick();
                var defaults = new AppSettings();
                // After Reset, Username is empty, IntervalListMax shows 5 and FilterUrls matches a
                // fresh AppSettings, not the values set by arrange.
                Assert.Equal(new[] { "", "5", defaults.FilterUrls }, new[] { Text(dialog, "Username"), Text(dialog, "IntervalListMax"), Text(dialog, "FilterUrls") });

                Type(dialog, "IntervalDetailMax", "");
                Type(dialog, "FilterUrls", "a.com;b.com;");
                Type(dialog, "Password", "secret");
                Type(dialog, "FilterPhoneInitial", "08，09");
                Ui.Get<Button>(dialog, "btnOK").PerformClick();
            });

            // Read back, the emptied IntervalDetailMax is 3, the trailing ';' of FilterUrls is
            // gone, the password is stored but not as typed, and the full-width comma is kept.
            var cfg = FrmWithCallBack.LoadSession("TestOptions", "").Cfg;
            Assert.Equal(3, cfg.IntervalDetailMax);
            Assert.Equal("a.com;b.com", cfg.FilterUrls);
            Assert.False(string.IsNullOrEmpty(cfg.Password));
            Assert.NotEqual("secret", cfg.Password);
            Assert.Equal("08，09", cfg.FilterPhoneInitial);

            // Pressing OK again without touching Password must leave the stored value unchanged.
            InDialog(frm, dialog => Ui.Get<Button>(dialog, "btnOK").PerformClick());
            Assert.Equal(cfg.Password, FrmWithCallBack.LoadSession("TestOptions", "").Cfg.Password);
            frm.Close();
        });
    }
}
