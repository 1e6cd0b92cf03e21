/*
 * Marks the plan selected in the shift-plan grid as running and tells listeners. Run finds the
 * T_RP_ShiftInfo grid and requires exactly one selected row. It refuses while any row shows the
 * running label. It then reloads that plan by ShiftNo through PlanHelper, sets its flag and start
 * time, writes it back, and raises DownloadPlan so that RefreshAction reloads the grid.
 */
namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    using ICSharpCode.Core;
    using Zenrolor.Action.Base;
    using Zenrolor.Basic;
    using Zenrolor.Action.Compressor.PlanInfo.Entity;
    using Zenrolor.Action.Compressor.Product.PlanInfo.Entity;
    using Zenrolor.Controls.Base;
    using Zenrolor.Controls.Compressor;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public class PlanDownloadAction : DatabaseAction, IAction
    {
        private DbMCControl _clientGridControl = null;
        private string selectedPlanId = null;
        private string selectedPlanState = null;
        private RuntimeParameter _runtime;

        //下传计划完成事件
        public static event EventHandler DownloadPlan;


        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            LoggingService.Debug("下传计划信息...");
            var listGrid = base.GetDbMCControlByKey(DataSourceFactory.MCDbType.Compressor, "T_RP_ShiftInfo");
            DbMCControl grid = listGrid.FirstOrDefault();
            if (grid == null)
            {
                LoggingService.Error("{生产计划-执行计划信息}  缺少计划列表网格控件...");
                return;
            }

            _runtime = runtime;
            _clientGridControl = grid;
            DataGridView dataGrid = _clientGridControl.BaseControl as DataGridView;
            // With zero or several rows selected, IsReturn is set so the caller can stop, and
            // nothing is written.
            if (dataGrid.SelectedRows.Count != 1)
            {
                String noSelect = "请选择一条要修改计划数的计划!";
                MessageBox.Show(noSelect, LanguageHelper.Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                _runtime.IsReturn = true;
                return;
            }
            // Every row is checked, not just the selected one, so one running plan anywhere blocks
            // starting another. The text compared is the label GetPlanData's CASE produces.
            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                //上一计划是否完成
                selectedPlanState = dataGrid.Rows[i].Cells["DownLoadFlag"].Value as string;

                if (selectedPlanState == "执行中")
                {
                    LoggingService.Error("{生产计划-执行计划信息}  上一计划未完成...");
                    String msgInfo = "上一计划执行中，不能执行此操作!";
                    MessageBox.Show(msgInfo, LanguageHelper.Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }


            selectedPlanId = dataGrid.SelectedRows[0].Cells["ShiftNo"].Value as string;

            TRpShiftinfo planSeclected = PlanHelper.getPlanInfoByPlanId(selectedPlanId);
            // The stored flag is the enum's integer as text, which GetPlanData's CASE translates
            // back into the label shown in the grid.
            planSeclected.DownLoadFlag = ((int)PlanState.Received).ToString();
            planSeclected.BeginTime = DateTime.Now;
            PlanHelper.UpdateBasePlanStateInfo(planSeclected);
            if (DownloadPlan != null)
            {
                // The sender is the root control rather than a RuntimeParameter, so
                // RefreshAction.Process_Event reruns with its stored runtime. The event fires
                // whatever UpdateBasePlanStateInfo returned.
                DownloadPlan(runtime.BaseControl.MCRoot, EventArgs.Empty);
            }
        }

    }
}
