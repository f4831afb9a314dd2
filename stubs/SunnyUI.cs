// Stand-in for the Sunny.UI control library, which no registry here serves for net48: only the members
// that Obsalin calls, each control on the Windows Forms control it extends.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowSuccessDialog(string message, bool showMask) => MessageBox.Show(this, message, Text);
    }

    /// <summary>A dialog with OK and Cancel at its foot; OK closes it with DialogResult.OK.</summary>
    public class UIEditForm : UIForm
    {
        protected readonly UISymbolButton btnOK = new UISymbolButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        protected readonly UISymbolButton btnCancel = new UISymbolButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var footer = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4) };
            footer.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(footer);
            CancelButton = btnCancel;
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
    public class UIDataGridView : DataGridView { }
    public class UIProcessBar : ProgressBar { }
}
