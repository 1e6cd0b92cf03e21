namespace Zenrolor.Action.Compressor.Entity
{
    using System;

    /// <summary>
    /// 班次表 实体类THrShift
    /// 与数据表T_HR_Shift对应
    /// </summary>
    public class THrShift
    {
        /// <summary>
        /// 班次ID
        /// </summary>
        public string ShiftID { get; set; }

        /// <summary>
        /// 班次名称
        /// </summary>
        public string ShiftName { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 描述说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 记录人ID
        /// </summary>
        public string RecorderID { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime? RecordTime { get; set; }
    }
}
