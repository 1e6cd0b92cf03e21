/*
 * Marks the plan selected in the shift-plan grid as completed. Run first requires PlanHelper to be
 * initialised, then finds the grid bound to T_RP_ShiftInfo and insists on exactly one selected
 * row. It loads that plan by its ShiftNo cell, stores the Completed state in DownLoadFlag, writes
 * it back through PlanHelper.UpdateBasePlanStateInfo and raises the static CompletePlanInfo event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.Core;
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor.Product;
using Zenrolor.Action.Compressor.Product.PlanInfo.Entity;
using Zenrolor.Action.Compressor.PlanInfo.Entity;
using Zenrolor.Codd.Session;
using Zenrolor.Action.Compressor.SubStation;
using Zenrolor.Basic;

namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    /// <summary>
    /// 修改计划
    /// </summary>
    class CompletePlanInfoAction : DatabaseAction, IAction
    {
        #region 成员
        private RuntimeParameter _runtime;
        private DbMCControl _clientGridControl = null;
        #endregion

        #region 公共事件

        /// <summary>
        /// 修改计划事件
        /// </summary>
        public static event EventHandler CompletePlanInfo;

        #endregion
        public void Run(RuntimeParameter runtime)
        {
            RunIni(runtime);
            _runtime = runtime;
            // When plans are not initialised, only a message is shown; IsReturn is left untouched
            // on this path.
            if (!PlanHelper.IsInit)
            {
                string defaultValue = "当班计划还未初始化，请先打开当班计划，再进行此操作!";
                MessageBox.Show(defaultValue, LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Only the first grid bound to T_RP_ShiftInfo is used. When there is none, the
                // problem is only logged and the user sees nothing.
                DbMCControl gridControlByKey = GetDbMCControlByKey(DataSourceFactory.MCDbType.Compressor, "T_RP_ShiftInfo").FirstOrDefault();
                if (gridControlByKey == null)
                {
                    LoggingService.Error("{生产计划-修改计划数}  缺少计划列表网格控件...");
                }
                else
                {
                    _runtime = runtime;
                    _clientGridControl = gridControlByKey;
                    DataGridView gridView = _clientGridControl.BaseControl as DataGridView;
                    // Exactly one selected row is required; IsReturn tells the caller to stop.
                    if (gridView.SelectedRows.Count != 1)
                    {
                        string noSelect = "请选择一条要完成的计划!";
                        MessageBox.Show(noSelect, LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _runtime.IsReturn = true;
                        return;
                    }

                    string shiftNo = gridView.SelectedRows[0].Cells["ShiftNo"].Value as string;
                    TRpShiftinfo planInfo = PlanHelper.getPlanInfoByPlanId(shiftNo);
                    // The state is stored as the enum's integer value written as text.
                    // DeleteAction reads this same form back into a PlanState through
                    // PlanHelper.StateToValue.
                    planInfo.DownLoadFlag = ((int)PlanState.Completed).ToString();
                    PlanHelper.UpdateBasePlanStateInfo(planInfo);
                    if (CompletePlanInfo != null)
                    {
                        // The event is static, so subscribers hear completions from every
                        // instance; the sender here is the root control.
                        CompletePlanInfo(runtime.BaseControl.MCRoot, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
