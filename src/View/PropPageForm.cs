using System.Windows.Forms;
using TorviTra.Item;

namespace TorviTra.View
{
    /// <summary>
    /// ページ属性の編集画面
    /// </summary>
    public partial class PropPageForm : Form
    {
        private JaldarelPage page;

        public PropPageForm(JaldarelPage page)
        {
            this.page = page;
        }
    }
}
