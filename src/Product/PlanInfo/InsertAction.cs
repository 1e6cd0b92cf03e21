using System;

namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    /// <summary>
    /// 添加计划
    /// </summary>
    public class InsertAction
    {
        /// <summary>
        /// 添加计划事件
        /// </summary>
        public static event EventHandler OnInsertPlan;
    }
}
