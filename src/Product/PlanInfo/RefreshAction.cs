/*
 * Reloads the shift-plan grid from the database and keeps it current. Run subscribes Process_Event
 * to the insert, download, modify, complete and delete plan events, finds the T_RP_ShiftInfo grid
 * and calls DoWork. DoWork rebinds the grid to GetPlanData, recolours it, sets PlanHelper.IsInit
 * and raises OnRefreshPlan. When any subscribed event fires, Process_Event reruns Run, so each
 * change repeats the whole refresh.
 */
namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    using ICSharpCode.Core;
    using Zenrolor.Action.Base;
    using Zenrolor.Basic;
    using Zenrolor.Action.Compressor.PlanInfo.Entity;
    using Zenrolor.Controls.Base;
    using Zenrolor.Controls.Compressor;
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 刷新计划
    /// </summary>
    public class RefreshAction : DatabaseAction, IAction
    {
        private DbMCControl _clientGridControl = null;
        private RuntimeParameter _runtime;
        protected void DoWork()
        {
            // The query runs before taking the lock, so the database wait does not hold the
            // string.Empty lock. An exception from GetPlanData propagates out of Run.
            DataTable currPlanData = PlanHelper.GetPlanData();

            //显示计划信息
            lock (string.Empty)
            {
                if (_clientGridControl != null && _clientGridControl.BaseControl != null)
                {
                    _clientGridControl.BaseControl.BindDataSource = null;
                    _clientGridControl.BaseControl.BindDataSource = currPlanData;
                    DataGridView dataGrid = _clientGridControl.BaseControl as DataGridView;

                    PlanHelper.SetBackColor(dataGrid);
                    PlanHelper.IsInit = true;
                }
                else
                {
                    LoggingService.Warn("刷新本地计划失败：本地计划控件为Null...");
                }
            }
            // Raised even when the grid was missing and nothing was rebound. Run sets _runtime
            // before calling DoWork, so it is not null here.
            if (OnRefreshPlan != null)
            {
                OnRefreshPlan(_runtime.BaseControl.MCRoot, EventArgs.Empty);
            }
        }

        //刷新计划事件
        public static event EventHandler OnRefreshPlan;
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);
            _runtime = runtime;
            LoggingService.Debug("当班计划—刷新计划业务...");
            DbMCControl grid;

            #region 订阅：当班计划界面下的相关事件

            #region 订阅：计划界面下：添加计划成功，刷新当前计划列表事件
            // Removing before adding keeps this instance subscribed only once however often Run
            // repeats. The events are static, so a handler from another RefreshAction instance
            // stays attached alongside it.
            InsertAction.OnInsertPlan -= Process_Event;
            InsertAction.OnInsertPlan += Process_Event;
            #endregion

            #region 订阅：计划界面下：执行下传计划操作成功，刷新当前计划列表事件
            PlanDownloadAction.DownloadPlan -= Process_Event;
            PlanDownloadAction.DownloadPlan += Process_Event;
            #endregion

            #region 订阅：计划界面下：修改计划成功，刷新当前计划列表事件
            ModifyPlanInfoAction.OnModifyPlanInfo -= Process_Event;
            ModifyPlanInfoAction.OnModifyPlanInfo += Process_Event;

            #endregion

            #region 订阅：计划界面下：完成计划成功，刷新当前计划列表事件
            CompletePlanInfoAction.CompletePlanInfo -= Process_Event;
            CompletePlanInfoAction.CompletePlanInfo += Process_Event;
            #endregion


            #region 订阅：计划界面下：删除计划成功，刷新当前计划列表事件
            DeleteAction.OnDeletePlan -= Process_Event;
            DeleteAction.OnDeletePlan += Process_Event;
            #endregion
            IsFirstRun = false;
            #endregion

            #region 网格控件信息
            var listGrid = base.GetDbMCControlByKey(DataSourceFactory.MCDbType.Compressor, "T_RP_ShiftInfo");
            grid = listGrid.FirstOrDefault();
            // The grid must exist and wrap a DataGridView, because DoWork and SetBackColor treat
            // it as one.
            if (grid == null || !(grid.BaseControl is DataGridView))
            {
                LoggingService.Error("｛当班计划—刷新计划｝缺少本机台计划网格控件...");
                return;
            }
            _clientGridControl = grid;
            #endregion

            DoWork();


        }


        private static bool IsFirstRun = true;

        /// <summary>
        /// 触发方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_Event(object sender, EventArgs e)
        {
            // A sender that is a RuntimeParameter reruns Run with it. Other senders, such as the
            // root control PlanDownloadAction passes, reuse the runtime from the last Run.
            if (sender is RuntimeParameter)
            {
                Run(sender as RuntimeParameter);
            }
            else
            {
                Run(_runtime);
            }
        }
    }
}
