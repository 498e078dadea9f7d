/*
 * Opens the main window, takes the first caption in its screen list and checks that OpenScreen
 * with that caption gives a visible form; both forms are then closed.
 */
using System.Windows.Forms;
using Xunit;

namespace DORRENOR.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensAScreenByItsCaption()
        {
            FrmMain oMain = Ui.Open(() => new FrmMain());
            string sCaption = Ui.Get(() => (string)oMain.lstScreens.Items[0]);
            Form oScreen = Ui.Get(() => oMain.OpenScreen(sCaption));
            Ui.Settle();
            Assert.True(Ui.Get(() => oScreen.Visible));
            Ui.Run(() => { oScreen.Close(); oMain.Close(); });
        }
    }
}
