/*
 * Checks page switching on the host's main window. Each page button swaps the Main page for its
 * own page and writes that page's number to A1, block 10000, word 0. Going back to the Main page
 * returns the word to 0.
 */
using System.Windows.Forms;
using Xunit;
using Zenrolor.Controls.Compressor;

namespace Zenrolor.Action.Compressor.Tests
{
    public class NavigationTests : HostTest
    {
        [Fact]
        public void OpenNextPageShowsThePageAndWritesItsNumber()
        {
            Click("btnPlan");

            Assert.NotNull(Find<MCDataGridView>("gridPlan"));
            Assert.Null(Find<Button>("btnPlan"));
            Assert.Equal(1, Word("A1", 10000, 0));
        }

        [Fact]
        public void GuardedPageOpensOnlyAfterSignIn()
        {
            // Cancelling the single sign-in dialog leaves the Main page in place and the page word
            // at 0.
            var seen = WithDialogs(() => Click("btnChangeType"), Press("Cancel"));

            Assert.Single(seen);
            Assert.Null(Find<ComboBox>("MCCombobox1"));
            Assert.Equal(0, Word("A1", 10000, 0));

            // With OK, the guarded PLC page opens and writes its number, 4.
            WithDialogs(() => Click("btnPlc"), Press("OK"));

            Assert.NotNull(Find<PLCButton>("btnKey"));
            Assert.Equal(4, Word("A1", 10000, 0));
        }

        [Fact]
        public void AlarmButtonRefreshesTheAlarmList()
        {
            Execute("insert into T_AlarmInfo (WorkName, AlarmText) values ('Line1', 'hot')");

            Click("btnAlarm");

            // Sub-item 1 of the first row holds the alarm text.
            Assert.Equal("hot", Find<McListView>("listAlarm").Items[0].SubItems[1].Text);
        }

        [Fact]
        public void HiddenFormGoesBackToTheMainPage()
        {
            Click("btnPlan");
            Click("btnBack");

            Assert.NotNull(Find<Button>("btnPlan"));
            Assert.Null(Find<MCDataGridView>("gridPlan"));
            Assert.Equal(0, Word("A1", 10000, 0));
        }
    }
}
