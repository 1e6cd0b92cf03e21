namespace Zenrolor.Action.Compressor.Entity
{
    using System;

    /// <summary>
    /// 生产换产记录表 实体类TRpProductchangeinfo
    /// 与数据表T_RP_ProductChangeInfo对应
    /// </summary>
    public class TRpProductchangeinfo
    {
        /// <summary>
        /// 换产ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 换产产品:产品的ID：调用产品的存储过程
        /// </summary>
        public int? ProductId { get; set; }

        /// <summary>
        /// 换产负责人
        /// </summary>
        public string PersonInCharge { get; set; }

        /// <summary>
        /// 换产结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 换产插入时间
        /// </summary>
        public DateTime? InsertTime { get; set; }

        /// <summary>
        /// 换产开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// 生产线名称
        /// </summary>
        public string LineName { get; set; }
    }
}
