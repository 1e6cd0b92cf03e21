/*
 * Deletes the plan selected in the shift-plan grid once its state allows it and the user confirms.
 * Run finds the grid bound to T_RP_ShiftInfo and hands over to DoWork, which disables the
 * runtime's base control for the whole operation. A Received plan must be cancelled instead, and a
 * Completed plan is kept. Any other state asks Yes/No, calls PlanHelper.DeletePlan and, only when
 * that returns true, raises the static OnDeletePlan event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.Core;
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor.Product.PlanInfo.Entity;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;

namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    /// <summary>
    /// 删除记录
    /// </summary>
    class DeleteAction : DatabaseAction,IAction
    {
        #region 成员
        private RuntimeParameter _runtime;
        private DbMCControl _clientGridControl = null;
        #endregion

        #region 公共业务事件

        /// <summary>
        /// 删除计划事件
        /// </summary>
        public static event EventHandler OnDeletePlan;

        #endregion

        public void Run(RuntimeParameter runtime)
        {
            RunIni(runtime);
            _runtime = runtime;
            LoggingService.Debug("当班计划—删除计划业务...");
            // FirstOrDefault may give null here. DoWork then throws on the grid access, and its
            // catch shows the message.
            DbMCControl gridControlByKey = GetDbMCControlByKey(DataSourceFactory.MCDbType.Compressor, "T_RP_ShiftInfo").FirstOrDefault();
            _clientGridControl = gridControlByKey;
            DoWork();
        }

        private void DoWork()
        {
            // The control is disabled before the try so that the finally always re-enables it,
            // including after the early returns and after any exception.
            _runtime.BaseControl.MCEnabled = false;
            try
            {
                DataGridView gridView = _clientGridControl.BaseControl as DataGridView;
                if (gridView.SelectedRows.Count == 1)
                {
                    string shiftNo = gridView.SelectedRows[0].Cells["ShiftNo"].Value as string;
                    // The DownLoadFlag cell holds the state as numeric text, the form
                    // CompletePlanInfoAction writes, and StateToValue turns it back into the enum
                    // value. A null cell makes ToString throw, which the catch reports.
                    PlanState planState = (PlanState)PlanHelper.StateToValue(gridView.SelectedRows[0].Cells["DownLoadFlag"].Value.ToString());
                    if (planState == PlanState.Received)
                    {
                        string tipContent = "计划号：{0} 正在执行，不能删除，只能取消!";
                        tipContent = string.Format(tipContent, shiftNo);
                        MessageBox.Show(tipContent, LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else if (planState == PlanState.Completed)
                    {
                        string tipContent = "计划号：{0} 已完成，不能删除!";
                        tipContent = string.Format(tipContent, shiftNo);
                        MessageBox.Show(tipContent, LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        string tipContent = "您确认要删除当前计划（计划号：{0}）吗？";
                        tipContent = string.Format(tipContent, shiftNo);
                        DialogResult result = MessageBox.Show(tipContent, LanguageHelper.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // A false result ends quietly, with no message, no event and no log
                            // entry.
                            if (PlanHelper.DeletePlan(shiftNo))
                            {
                                if (OnDeletePlan != null)
                                {
                                    // The sender is null, unlike CompletePlanInfo, so handlers
                                    // cannot rely on it.
                                    OnDeletePlan(null, EventArgs.Empty);
                                }
                                LoggingService.Debug("删除计划成功！");
                            }
                        }
                    }
                }
                else
                {
                    // This branch is reached with no selected row or with several.
                    string warnContent = "请选择一条要删除的计划";
                    MessageBox.Show(warnContent, LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                // The exception is both logged with its stack and shown to the user as a warning;
                // the finally still re-enables the control.
                LoggingService.Error("删除计划异常：" + ex.Message, ex);
                MessageBox.Show(ex.Message, LanguageHelper.WarnCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                _runtime.BaseControl.MCEnabled = true;
            }
        }
    }
}
