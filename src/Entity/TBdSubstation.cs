namespace Zenrolor.Action.Compressor.entity
{
    using System;

    /// <summary>
    /// 工位表 实体类TBdSubstation
    /// 与数据表T_BD_Substation对应
    /// </summary>
    public class TBdSubstation
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 工位ID
        /// </summary>
        public int StationID { get; set; }

        /// <summary>
        /// 工位编码
        /// </summary>
        public string StationCode { get; set; }

        /// <summary>
        /// 工位类型：0-非终检位、1-终检位、2－NG位、3-OK位
        /// </summary>
        public int? StationType { get; set; }

        /// <summary>
        /// 机台号
        /// </summary>
        public string MachineID { get; set; }

        /// <summary>
        /// 生产线表ID
        /// </summary>
        public int? UniteID { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        /// 工位名称
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// 上级工位ID
        /// </summary>
        public string ParentStationID { get; set; }

        /// <summary>
        /// 上级工位编码
        /// </summary>
        public string ParentStationCode { get; set; }

        /// <summary>
        /// 上级工位名称
        /// </summary>
        public string ParentStationName { get; set; }

        /// <summary>
        /// 前道工位ID
        /// </summary>
        public string PreStationID { get; set; }

        /// <summary>
        /// 前道工位编码
        /// </summary>
        public string PreStationCode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Reamark { get; set; }

        /// <summary>
        /// 记录人
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 工位表存储过程中前道工位表信息(子表)
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 是否可混装：Y或N
        /// </summary>
        public string IsSemi { get; set; }

        /// <summary>
        /// 是否检查NG信息：Y或N
        /// </summary>
        public string IsNGStation { get; set; }

        /// <summary>
        /// 工位表存储过程中锁车信息表是否有数据(row)
        /// </summary>
        public string HaveData { get; set; }

        /// <summary>
        /// 工序状态监控是否显示该工位状态
        /// </summary>
        public string IsShow { get; set; }

        /// <summary>
        /// 使用标志0-未启用，1-启用(启用工位才可以使用)
        /// </summary>
        public string UseFlag { get; set; }

        /// <summary>
        /// 参数个数
        /// </summary>
        public int? ParaCount { get; set; }

        /// <summary>
        /// 加载标志显示顺序
        /// </summary>
        public int? OrderID { get; set; }

        /// <summary>
        /// 参数限制表主键ID
        /// </summary>
        public string LimitID { get; set; }

        /// <summary>
        /// 工位图表URL
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 生产线ID
        /// </summary>
        public int? LineID { get; set; }

        /// <summary>
        /// PLC标识名称（工位与可编程逻辑控制器的标识,多个工位可以对应一个可编程逻辑控制器）
        /// </summary>
        public string PLCName { get; set; }

        /// <summary>
        /// 工位表与可编程逻辑控制器相关的配方表的通道号
        /// </summary>
        public string PLCBlock { get; set; }
    }
}
