namespace Zenrolor.Action.Compressor.Entity
{
    using System;

    /// <summary>
    /// 班组表 实体类THrGroup
    /// 与数据表T_HR_Group对应
    /// </summary>
    public class THrGroup
    {
        /// <summary>
        /// 班组ID
        /// </summary>
        public string GroupID { get; set; }

        /// <summary>
        /// 班组名称
        /// </summary>
        public string GroupName { get; set; }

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
