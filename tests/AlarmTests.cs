/*
 * Drives the alarm controls of the running host against rows put straight into T_AlarmInfo and
 * against PLC words; HostTest sets the work name to Line1, so only Line1 rows should appear.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PLCManager;
using Xunit;
using Zenrolor.Controls.Compressor;

namespace Zenrolor.Action.Compressor.Tests
{
    public class AlarmTests : HostTest
    {
        [Fact]
        public void DataOperationBindsThisWorkNamesAlarms()
        {
            Execute("insert into T_AlarmInfo (WorkName, AlarmText) values ('Line1', 'hot')");
            Execute("insert into T_AlarmInfo (WorkName, AlarmText) values ('Line2', 'cold')");

            Click("btnAlarm");

            DataTable alarms = (DataTable)Find<DataGridView>("gridAlarm").DataSource;
            // The Line2 row must be left out, so exactly one row remains, and it is Line1's.
            Assert.Equal("hot", alarms.Rows.Cast<DataRow>().Single()["AlarmText"]);
        }

        [Fact]
        public void WarningDisplayRefreshesTheAlarmList()
        {
            // The list is shown first and the row added afterwards, so only the warning button's
            // refresh can bring it in.
            Click("btnAlarm");
            Execute("insert into T_AlarmInfo (WorkName, AlarmText) values ('Line1', 'hot')");

            Click("btnWarning");

            Assert.Single(Find<McListView>("listAlarm").Items);
        }

        [Fact]
        public void WarningDisplayBitMathsTogglesOneBitOfTheLastValue()
        {
            PlcData.Instance.PlcWriteByEquipKey("A1.Toggle", new object[] { 5 });

            // Both results come from 5: toggling bit 1 gives 5 xor 2 = 7, and toggling bit 2 gives
            // 5 xor 4 = 1; the word read back afterwards still holds 5.
            Assert.Equal(7, new WarningDisplay().writePLCbybit("A1.Toggle", 1));
            Assert.Equal(1, new WarningDisplay().writePLCbybit("A1.Toggle", 2));
            Assert.Equal(5, Word("A1", 1, 11));
        }
    }
}
