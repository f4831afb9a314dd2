using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmBaanKaideeComSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage { Padding = new Padding(8) };
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            void Add(Control control, int x, int y, int width, int height = 23)
            {
                control.SetBounds(x, y, width, height);
                TabOptions.Controls.Add(control);
            }

            Add(LblLogin = new UILabel(), 10, 10, 200);
            Add(LblUsername = new UILabel(), 20, 40, 110);
            Add(Username = new UITextBox(), 140, 40, 220);
            Add(LblPassword = new UILabel(), 20, 70, 110);
            Add(Password = new UITextBox { UseSystemPasswordChar = true }, 140, 70, 220);
            Add(LblOptions = new UILabel(), 10, 110, 200);
            Add(LblPhoneFormat = new UILabel { Text = "Phone format" }, 20, 140, 110);
            Add(PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 140, 140, 220);
            PhoneFormat.Items.AddRange(new object[] { "phone=0&", "phone=+66&", "phone=66&" });
            Add(LblFilterPhoneInitial = new UILabel { Text = "Phone initials" }, 20, 170, 110);
            Add(FilterPhoneInitial = new UITextBox(), 140, 170, 220);
            Add(FilterPhoneInitialInfo = new UILabel(), 140, 196, 420, 36);
            Add(IsSaveOnlyHasPhone = new UICheckBox(), 20, 236, 340);
            Add(LblInterval = new UILabel(), 10, 276, 200);
            Add(LblIntervalList = new UILabel(), 20, 306, 110);
            Add(IntervalListMin = new UITextBox(), 140, 306, 60);
            Add(uiLabel11 = new UILabel { Text = "~", TextAlign = ContentAlignment.MiddleCenter }, 200, 306, 20);
            Add(IntervalListMax = new UITextBox(), 220, 306, 60);
            Add(LblSecond1 = new UILabel(), 290, 306, 80);
            Add(LblIntervalNextPage = new UILabel(), 20, 336, 110);
            Add(IntervalNextPageMin = new UITextBox(), 140, 336, 60);
            Add(uiLabel7 = new UILabel { Text = "~", TextAlign = ContentAlignment.MiddleCenter }, 200, 336, 20);
            Add(IntervalNextPageMax = new UITextBox(), 220, 336, 60);
            Add(LblSecond2 = new UILabel(), 290, 336, 80);
            Add(LblIntervalDetail = new UILabel(), 20, 366, 110);
            Add(IntervalDetailMin = new UITextBox(), 140, 366, 60);
            Add(uiLabel1 = new UILabel { Text = "~", TextAlign = ContentAlignment.MiddleCenter }, 200, 366, 20);
            Add(IntervalDetailMax = new UITextBox(), 220, 366, 60);
            Add(LblSecond3 = new UILabel(), 290, 366, 80);

            LblFilterUrls = new UILabel { Dock = DockStyle.Top };
            FilterUrls = new UITextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            TabFilters.Controls.AddRange(new Control[] { FilterUrls, LblFilterUrls });

            BtnReset = new UISymbolButton { Dock = DockStyle.Left, Width = 120 };
            btnOK.Parent.Controls.Add(BtnReset);
            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new Size(600, 500);
            StartPosition = FormStartPosition.CenterParent;

            Load += FrmBaanKaideeComSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }
    }
}
