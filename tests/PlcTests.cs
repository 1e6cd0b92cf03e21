/*
 * Drives the PLC test page's buttons and checks the words they write into PLC memory by reading
 * them back with Word. The constructor opens the page, and because xUnit builds a new instance for
 * every test, each test starts from it. Some tests seed memory first through PlcData.Instance so
 * that the result shows how a write combines with the existing value.
 */
using System;
using System.Windows.Forms;
using PLCManager;
using Xunit;
using Zenrolor.Action.Compressor.Sys;
using Zenrolor.Compressor.Example;
using Zenrolor.Controls.Compressor;

namespace Zenrolor.Action.Compressor.Tests
{
    public class PlcTests : HostTest
    {
        public PlcTests()
        {
            // Opening the page shows a dialog, which is closed with OK before the test body runs.
            WithDialogs(() => Click("btnPlc"), Press("OK"));
        }

        [Fact]
        public void PLCWritebyWordWritesTheButtonNumberToItsKey()
        {
            Click("btnWord");
            // With its default settings the button writes 42 at offset 13.
            Assert.Equal(42, Word("A1", 1, 13));

            PLCButton button = Find<PLCButton>("btnWord");
            button.WriteSelf = true;
            button.TextName = "A1.Key";
            // With WriteSelf set and TextName pointing to A1.Key, the same 42 lands at offset 10
            // instead.
            Click("btnWord");
            Assert.Equal(42, Word("A1", 1, 10));

            button.TextName = "";
            button.NextPageNum = 7;
            Click("btnWord");
            Assert.Equal(42, Word("A1", 1, 10));
        }

        [Fact]
        public void PLCWriteTogglesTheButtonBit()
        {
            Click("btnToggle");
            // Each click flips one bit, so offset 11 goes from 0 to 2 and then back to 0.
            Assert.Equal(2, Word("A1", 1, 11));
            Click("btnToggle");
            Assert.Equal(0, Word("A1", 1, 11));

            Click("btnPictureToggle");
            Assert.Equal(4, Word("A1", 1, 12));
        }

        [Fact]
        public void PLCWriteAndPLCWritebyWordLogWhatStopsTheirWrite()
        {
            MachineButton station = Find<MachineButton>("btnStation");

            // A MachineButton sender makes each action throw InvalidCastException. The action
            // catches it and logs it under its own name instead of letting it propagate.
            Assert.Contains("[ERROR] PLCWrite:System.InvalidCastException", Logged(() => new PageActions().Run("PLCWrite", station, EventArgs.Empty)));
            Assert.Contains("[ERROR] PLCWritebyWord:System.InvalidCastException", Logged(() => new PageActions().Run("PLCWritebyWord", station, EventArgs.Empty)));
        }

        [Fact]
        public void KeyDownSetsAndKeyUpClearsTheBit()
        {
            // The key word is seeded with 6 so the result shows whether a press replaces the word
            // or ORs into it.
            PlcData.Instance.PlcWriteByEquipKey("A1.Key", new object[] { 6 });
            PLCButton key = Find<PLCButton>("btnKey");

            Raise(key, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // With Clear at its default, the press overwrites 6 with 1.
            Assert.Equal(1, Word("A1", 1, 10));

            Raise(key, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(0, Word("A1", 1, 10));

            key.Clear = false;
            PlcData.Instance.PlcWriteByEquipKey("A1.Key", new object[] { 6 });
            Raise(key, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // With Clear false the bit is ORed into the existing value: 6 | 1 = 7.
            Assert.Equal(7, Word("A1", 1, 10));
        }

        [Fact]
        public void DisplayStationOpensTheStationDialogForAMachineButtonOnly()
        {
            var seen = WithDialogs(() => Click("btnStation"), Press("OK"));
            Assert.Equal(new[] { "工位信息" }, seen);

            // A PLCButton sender opens no dialog.
            seen = WithDialogs(() => new Zenrolor.Compressor.Example.PageActions().Run("DisplayStation", Find<PLCButton>("btnKey"), null));
            Assert.Empty(seen);
        }

        [Fact]
        public void PlcReadReadsAnEquipmentAndFailsForAnUnknownOne()
        {
            PlcData.Instance.PlcWriteByBlock(1, 0, new object[] { 3, 4 });

            object[] values;
            // Two values written at block 1, offset 0 come back through equipment A1.
            Assert.True(BasePlcHelper.Instance.PlcRead("A1", "1", 0, 2, out values));
            Assert.Equal(new object[] { 3, 4 }, values);

            Assert.False(BasePlcHelper.Instance.PlcRead("B9", "1", 0, 2, out values));
            // An unknown equipment name returns false and leaves values null.
            Assert.Null(values);
        }
    }
}
