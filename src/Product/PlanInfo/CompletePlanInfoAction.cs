using System;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.Core;
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor.Product;
using Zenrolor.Action.Compressor.Product.PlanInfo.Entity;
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
            // Requires the shift plan screen to be opened first, since PlanHelper.IsInit gates the
            // action.
            if (!PlanHelper.IsInit)
            {
                string defaultValue = "当班计划还未初始化，请先打开当班计划，再进行此操作!";
                MessageBox.Show(defaultValue, LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Finds the first grid bound to T_RP_ShiftInfo. Without one, the action only logs
                // and returns.
                DbMCControl gridControlByKey = GetDbMCControlByKey(DataSourceFactory.MCDbType.TocContextFactory, "T_RP_ShiftInfo").FirstOrDefault<DbMCControl>();
                if (gridControlByKey == null)
                {
                    LoggingService.Error("{生产计划-修改计划数}  缺少计划列表网格控件...");
                }
                else
                {
                    _runtime = runtime;
                    _clientGridControl = gridControlByKey;
                    // The cast yields null when BaseControl is not a DataGridView. Beyond this,
                    // the action makes no change and CompletePlanInfo is never raised here.
                    DataGridView gridView = _clientGridControl.BaseControl as DataGridView;
                }
            }
        }
    }
}
