/*
 * Exercises the plan screen end to end by inserting rows into T_RP_ShiftInfo, opening the plan
 * grid with btnPlan and then clicking its buttons and checking both the grid and the table. Each
 * test seeds its plans through AddPlan before the grid is opened, so the first load already
 * contains them. Row and Select locate grid rows by shift number, and Flag reads the stored state
 * straight from the database. The last two tests call PlanHelper directly, without the grid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Action.Compressor.PlanInfo.Entity;
using Zenrolor.Action.Compressor.Product.PlanInfo;
using Zenrolor.Controls.Compressor;

namespace Zenrolor.Action.Compressor.Tests
{
    public class PlanTests : HostTest
    {
        /// <summary>
        /// Shared by every test in the class; each AddPlan increments it and uses it as the minute
        /// of CreateTime, so plans inserted later get later times. The first insert in a run gets
        /// minute 1, the second minute 2. The modulo keeps the minute in the 0–59 range.
        /// </summary>
        private static int _created;

        private MCDataGridView Grid
        {
            get { return Find<MCDataGridView>("gridPlan"); }
        }

        /// <summary>
        /// Adds a plan (newest last) as "ShiftNo DownLoadFlag PlanAmount RealAmount".
        /// </summary>
        private static void AddPlan(string plan)
        {
            // Fields are split on single spaces and indexed 0 to 3, so a plan string with fewer
            // than four fields throws. The two amounts go through int.Parse, so a non-numeric
            // amount throws FormatException.
            string[] f = plan.Split(' ');
            Execute("insert into T_RP_ShiftInfo (ShiftNo, DownLoadFlag, PlanAmount, RealAmount, CreateTime) values (@p0, @p1, @p2, @p3, @p4)",
                f[0], f[1], int.Parse(f[2]), int.Parse(f[3]), new DateTime(2026, 1, 1, 8, ++_created % 60, 0));
        }

        private void OpenPlans(params string[] plans)
        {
            foreach (string plan in plans)
                AddPlan(plan);
            // The plans are inserted before the click, so the grid's first load already contains
            // all of them.
            Click("btnPlan");
        }

        private DataGridViewRow Row(string shiftNo)
        {
            // Single throws when no row or more than one row has this shift number, so a missing
            // or duplicated plan fails the test here.
            return Grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells["ShiftNo"].Value == shiftNo);
        }

        private void Select(string shiftNo)
        {
            // Clearing first leaves exactly one selected row, which is the row the actions act on.
            Grid.ClearSelection();
            Row(shiftNo).Selected = true;
        }

        private static object Flag(string shiftNo)
        {
            // Returns null once the row is gone, which the delete tests rely on.
            return Scalar("select DownLoadFlag from T_RP_ShiftInfo where ShiftNo = @p0", shiftNo);
        }

        [Fact]
        public void RefreshActionLoadsThePlansWithStateTextAndColours()
        {
            // Reset so that the final IsInit assertion shows that loading the grid set it.
            PlanHelper.IsInit = false;
            OpenPlans("P1 0 100 0", "P2 1 100 10", "P3 2 100 80", "P4 2 50 50", "P5 3 100 20");

            // Plans were inserted P1 to P5 with rising CreateTime, and the grid lists them in
            // reverse order, newest first.
            Assert.Equal(new[] { "P5", "P4", "P3", "P2", "P1" }, Grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["ShiftNo"].Value));
            Assert.Equal("待执行", Row("P1").Cells["DownLoadFlag"].Value);
            Assert.Equal("执行中", Row("P2").Cells["DownLoadFlag"].Value);
            Assert.Equal("已终止", Row("P5").Cells["DownLoadFlag"].Value);
            Assert.Equal(Color.FromArgb(220, 220, 120).ToArgb(), Row("P5").DefaultCellStyle.BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(255, 255, 204).ToArgb(), Row("P1").DefaultCellStyle.BackColor.ToArgb());
            Assert.Equal(Color.GreenYellow.ToArgb(), Row("P2").DefaultCellStyle.BackColor.ToArgb());
            // P3 and P4 have the same flag but get different colours: P3 has real 80 below plan
            // 100, while P4 has real 50 equal to plan 50. The stopped plan P5 shares P3's colour.
            Assert.Equal(Color.FromArgb(220, 220, 120).ToArgb(), Row("P3").DefaultCellStyle.BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(220, 220, 220).ToArgb(), Row("P4").DefaultCellStyle.BackColor.ToArgb());
            Assert.True(PlanHelper.IsInit);

            AddPlan("P6 0 10 0");
            // The private static OnInsertPlan handler is read by reflection and invoked by hand,
            // so P6, which was inserted after the grid opened, is loaded without clicking btnPlan
            // again.
            var insertPlan = (EventHandler)typeof(InsertAction).GetField("OnInsertPlan", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            insertPlan(null, EventArgs.Empty);
            Assert.Equal(6, Grid.Rows.Count);
        }

        [Fact]
        public void PlanDownloadActionStartsTheOneSelectedWaitingPlan()
        {
            OpenPlans("P1 0 100 0", "P2 0 100 0");

            // No row is selected yet, so the action shows its message and the stored flag stays 0.
            var seen = WithDialogs(() => Click("btnDownload"), Press("OK"));
            Assert.Equal(new[] { "请选择一条要修改计划数的计划!" }, seen);
            Assert.Equal("0", Flag("P1"));

            Select("P1");
            Click("btnDownload");
            Assert.Equal("1", Flag("P1"));
            // Starting P1 sets flag 1 and also stamps BeginTime.
            Assert.NotNull(Scalar("select BeginTime from T_RP_ShiftInfo where ShiftNo = 'P1'"));
            Assert.Equal("执行中", Row("P1").Cells["DownLoadFlag"].Value);

            Select("P2");
            seen = WithDialogs(() => Click("btnDownload"), Press("OK"));
            // P1 is still running with flag 1, so starting a second plan is refused and P2 keeps
            // flag 0.
            Assert.Equal(new[] { "上一计划执行中，不能执行此操作!" }, seen);
            Assert.Equal("0", Flag("P2"));
        }

        [Fact]
        public void DeleteActionDeletesAWaitingPlanAfterYesOnly()
        {
            OpenPlans("P1 0 100 0", "P2 1 100 0", "P3 2 100 100");

            Select("P1");
            // Answering No leaves the plan in place.
            WithDialogs(() => Click("btnDelete"), Press("No"));
            Assert.Equal("0", Flag("P1"));

            Select("P1");
            var seen = WithDialogs(() => Click("btnDelete"), Press("Yes"));
            Assert.Equal(new[] { "您确认要删除当前计划（计划号：P1）吗？" }, seen);
            Assert.Null(Flag("P1"));
            // P1 is removed both from the table and from the grid.
            Assert.Equal(2, Grid.Rows.Count);

            Select("P2");
            seen = WithDialogs(() => Click("btnDelete"), Press("OK"));
            Select("P3");
            seen.AddRange(WithDialogs(() => Click("btnDelete"), Press("OK")));
            // A running plan (flag 1) and a completed one (flag 2) are both refused with their own
            // messages. Both stay stored, and the button remains enabled.
            Assert.Equal(new[] { "计划号：P2 正在执行，不能删除，只能取消!", "计划号：P3 已完成，不能删除!" }, seen);
            Assert.Equal(2L, Scalar("select count(*) from T_RP_ShiftInfo"));
            Assert.True(Find<Button>("btnDelete").Enabled);
        }

        [Fact]
        public void CompletePlanInfoActionCompletesTheSelectedPlanOnceThePlansAreLoaded()
        {
            OpenPlans("P1 1 100 40");
            // Cleared after opening, so that Complete is refused until the grid is loaded again.
            PlanHelper.IsInit = false;

            var seen = WithDialogs(() => Click("btnComplete"), Press("OK"));
            Assert.Equal(new[] { "当班计划还未初始化，请先打开当班计划，再进行此操作!" }, seen);

            // Reloading the plans sets IsInit again, which lets the next click get past the
            // initialisation check.
            Click("btnRefresh");
            seen = WithDialogs(() => Click("btnComplete"), Press("OK"));
            Assert.Equal(new[] { "请选择一条要完成的计划!" }, seen);
            Assert.Equal("1", Flag("P1"));

            Select("P1");
            Click("btnComplete");
            Assert.Equal("2", Flag("P1"));
            Assert.Equal("已完成", Row("P1").Cells["DownLoadFlag"].Value);
            // The completed plan takes the same colour that P3 (real below plan) got in the first
            // test, here with real 40 against plan 100.
            Assert.Equal(Color.FromArgb(220, 220, 120).ToArgb(), Row("P1").DefaultCellStyle.BackColor.ToArgb());
        }

        [Fact]
        public void PlanHelperSavesReadsUpdatesAndDeletesAPlan()
        {
            TRpShiftinfo newPlan = new TRpShiftinfo { ShiftNo = "P9", EmpID = "1", PlanAmount = "30", DownLoadFlag = "0", CreateTime = new DateTime(2026, 1, 2) };
            Assert.True(PlanHelper.SaveBasePlanInfo(newPlan));
            // Saving a second time with the same ShiftNo returns false.
            Assert.False(PlanHelper.SaveBasePlanInfo(newPlan));

            TRpShiftinfo plan = PlanHelper.getPlanInfoByPlanId("P9");
            Assert.Equal("30", plan.PlanAmount);
            Assert.Equal(new DateTime(2026, 1, 2), plan.CreateTime);

            plan.DownLoadFlag = "3";
            plan.PlanAmount = "35";
            Assert.True(PlanHelper.UpdateBasePlanStateInfo(plan));
            Assert.Equal("35", PlanHelper.getPlanInfoByPlanId("P9").PlanAmount);
            Assert.Equal("3", Flag("P9"));

            Assert.True(PlanHelper.DeletePlan("P9"));
            // After deletion the lookup returns an empty object whose ShiftNo is null, not null
            // itself.
            Assert.Null(PlanHelper.getPlanInfoByPlanId("P9").ShiftNo);
        }

        [Fact]
        public void StateToValueAndGridStyle()
        {
            // Any unknown text maps to 0, the same value as the first state.
            Assert.Equal(new[] { 0, 1, 2, 3, 0 }, new[] { "待执行", "执行中", "已完成", "已终止", "?" }.Select(PlanHelper.StateToValue));

            DataGridView grid = new DataGridView();
            PlanHelper.SetDataGridViewStyle(grid);
            Assert.Equal(28, grid.RowTemplate.Height);
            Assert.False(grid.RowHeadersVisible);
        }
    }
}
