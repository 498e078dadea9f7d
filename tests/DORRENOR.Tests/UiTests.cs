/*
 * Checks that a MessageBox shown on the UI thread is answered OK by Ui and its text recorded as
 * the last message.
 */
using System.Windows.Forms;
using Xunit;

namespace DORRENOR.Tests
{
    public class UiTests
    {
        [Fact]
        public void MessageBoxIsAnswered()
        {
            DialogResult r = Ui.Get(() => MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel));
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal("确定要删除当前单据？", Ui.LastMessage());
        }
    }
}
