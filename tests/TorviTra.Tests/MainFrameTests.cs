using System.IO;
using System.Windows.Forms;
using TorviTra.View;
using Xunit;

namespace TorviTra.Tests
{
    public class MainFrameTests
    {
        [Fact]
        public void NewGivesA91By55PageAt250Percent()
        {
            TestUtil.Init();
            using (MainFrame frame = new MainFrame())
            {
                frame.Show();
                JaldarelForm form = frame.NewFile();
                Application.DoEvents();

                Assert.Equal(9100, form.ItemControl.Page.BaseItem.SIZE.Width);
                Assert.Equal(5500, form.ItemControl.Page.BaseItem.SIZE.Height);
                Assert.Equal(2.5f, form.ItemControl.Scale);
                Assert.Same(form, frame.ActiveMdiChild);
            }
        }
    }
}
