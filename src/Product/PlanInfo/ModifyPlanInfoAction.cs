using System;

namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    /// <summary>
    /// 修改计划
    /// </summary>
    public class ModifyPlanInfoAction
    {
        /// <summary>
        /// 修改计划事件
        /// </summary>
        public static event EventHandler OnModifyPlanInfo;
    }
}
