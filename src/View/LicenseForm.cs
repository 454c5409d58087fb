/*
 * The OK and Cancel buttons close the dialog with their DialogResult, after which the caller reads
 * InputLicense.
 */
using System.Windows.Forms;

namespace TorviTra.View
{
    /// <summary>
    /// ライセンス番号の入力画面 (Util.CheckLisence から開く)
    /// </summary>
    public partial class LicenseForm : Form
    {
        /// <summary>入力されたライセンス番号</summary>
        public string InputLicense
        {
            // Surrounding spaces are dropped, so "  AB12 " reads as "AB12".
            get { return licenseTextBox.Text.Trim(); }
        }

        public LicenseForm()
        {
            InitializeComponent();
        }
    }
}
