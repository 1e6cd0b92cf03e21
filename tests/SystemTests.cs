/*
 * Covers the system-level actions: the timer service's start, tick and stop, the background write
 * thread, and the test, connection, number-board and helper actions. Private members of
 * TimerRunService and InitFrm are reached through reflection, so the tests can run the timer tick
 * directly without waiting for it. Dialog tests pass a handler to WithDialogs, which can read
 * state or press buttons while the dialog is still open.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PLCManager;
using Xunit;
using Zenrolor.Action.Compressor.Sys;
using Zenrolor.Compressor.Example;
using Zenrolor.Gui.Common;

namespace Zenrolor.Action.Compressor.Tests
{
    public class SystemTests : HostTest
    {
        private static object Timer()
        {
            // Reads the private _timer field of the shared TimerRunService instance; null means no
            // timer is running.
            return typeof(TimerRunService).GetField("_timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(TimerRunService.Instance);
        }

        [Fact]
        public void InitFrmStartsTheTimerOnceAndShutDownStopsIt()
        {
            // Resetting the static _isFirstRun flag makes the next workbench start act as a first
            // run.
            typeof(InitFrm).GetField("_isFirstRun", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            var workbench = Host.Start(null);
            workbench.Show();
            Application.DoEvents();
            object timer = Timer();
            Assert.NotNull(timer);

            new PageActions().Run("InitFrm", workbench, EventArgs.Empty);
            // Running InitFrm again keeps the same timer object, so the timer is created only
            // once.
            Assert.Same(timer, Timer());

            workbench.Close();
            // Closing the workbench clears the timer field.
            Assert.Null(Timer());
        }

        [Fact]
        public void TimerTickRecordsOeeWhenThereIsAnOrderAndTheDeviceStateBit()
        {
            MethodInfo tick = typeof(TimerRunService).GetMethod("_timer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic);
            PlcData.Instance.PlcWriteByBlock(1, 0, new object[] { 12, 0, 0, 31 });
            // The private _timer_Elapsed handler is invoked directly with null sender and
            // arguments instead of waiting for a real tick.
            tick.Invoke(TimerRunService.Instance, new object[] { null, null });

            Assert.Equal(0L, Scalar("select count(*) from SCADA_PRAMERTER_VALUE"));
            // With 0 as the third value and 31 as the fourth, no OEE row is written and device A1
            // on line A is stored with state "0".
            Assert.Equal("0", Scalar("select DeviceState from base_Device_State where DeviceID = 'A1' and LineID = 'A'"));

            PlcData.Instance.PlcWriteByBlock(1, 0, new object[] { 12, 0, 5, 32 });
            tick.Invoke(TimerRunService.Instance, new object[] { null, null });

            // After the third value becomes 5 and the fourth 32, one row for A1 is written with
            // CompleteCount 17 and QtyCount 12.
            Assert.Equal("A1 17 12", Scalar("select DeviceID || ' ' || CompleteCount || ' ' || QtyCount from SCADA_PRAMERTER_VALUE"));
            Assert.Equal("1", Scalar("select DeviceState from base_Device_State order by rowid desc"));
        }

        [Fact]
        public void DataWriteThreadStartsOneWriterThatWritesOneToItsKey()
        {
            string log = Logged(() =>
            {
                Click("btnWriteThread");
                // The second click must not start another writer, which the single log match
                // checks.
                Click("btnWriteThread");
                Stopwatch watch = Stopwatch.StartNew();
                // Waits up to five seconds for the writer to change offset 3, then a further 300
                // ms so a second writer would have had time to log.
                while (Word("A1", 1, 3).Equals(0) && watch.ElapsedMilliseconds < 5000)
                    Thread.Sleep(20);
                Thread.Sleep(300);
            });

            Assert.Single(Regex.Matches(log, "启动定时写入工作"));
            Assert.Equal(1, Word("A1", 1, 3));
        }

        [Fact]
        public void TestActionWritesNineToA4AfterItsMessage()
        {
            object before = null;
            // The value is read while the message box is still open, before OK is pressed.
            var seen = WithDialogs(() => Click("btnTest"), dialog => { before = Word("A4", 4, 0); Press("OK")(dialog); });

            Assert.Equal(new[] { "Action事件测试" }, seen);
            // It is still 0 while the message is showing, so the write of 9 happens only after the
            // dialog closes.
            Assert.Equal(0, before);
            Assert.Equal(9, Word("A4", 4, 0));
        }

        [Fact]
        public void OpenConnectOpensTheConnectionDialog()
        {
            var seen = WithDialogs(() => Click("btnConnect"), Press("OK"));

            Assert.Equal(new[] { "通讯连接" }, seen);
        }

        [Fact]
        public void NumBoardTypesClearsAndAnswersOkOrCancel()
        {
            TextBox number = Find<TextBox>("txtNumber");
            string typed = null;
            WithDialogs(() => Raise(number, "OnClick", EventArgs.Empty), board =>
            {
                Press("7")(board);
                Press("3")(board);
                // Captures the board's text after typing 7 and 3, before 清除 empties it.
                typed = ((NumBoard)board).textBox1.Text;
                Press("清除")(board);
                Press("5")(board);
                Press("确定")(board);
            });
            Assert.Equal("73", typed);
            // Only the 5 typed after the clear is written back when 确定 is pressed.
            Assert.Equal("5", number.Text);

            WithDialogs(() => Raise(number, "OnClick", EventArgs.Empty), board =>
            {
                Press("9")(board);
                Press("取消")(board);
            });
            // Pressing 取消 discards the typed 9 and leaves the earlier 5.
            Assert.Equal("5", number.Text);
        }

        [Fact]
        public void FindParentFindsTheNamedAncestorOnly()
        {
            Button button = Find<Button>("btnPlan");

            // Returns the very Panel named Panelmain that contains the button.
            Assert.Same(Find<Panel>("Panelmain"), new FindControl<Panel>().FindParent(button, "Panelmain"));
            Assert.Null(new FindControl<Panel>().FindParent(button, "nothing"));
            // Looking for RunEngine.MainPage as a Panel also yields null.
            Assert.Null(new FindControl<Panel>().FindParent(button, RunEngine.MainPage));
        }

        [Fact]
        public void DelayWaitsAtLeastItsTime()
        {
            Stopwatch watch = Stopwatch.StartNew();
            KeyDown.Delay(60);
            // Elapsed time is checked only against a lower bound, because Delay may run longer.
            Assert.True(watch.ElapsedMilliseconds >= 60);
        }
    }
}
