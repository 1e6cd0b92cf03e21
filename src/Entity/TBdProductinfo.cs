namespace Zenrolor.Action.Compressor.entity
{
    using System;

    /// <summary>
    /// 产品基本信息表 实体类TBdProductinfo
    /// 与数据表T_BD_ProductInfo对应
    /// </summary>
    public class TBdProductinfo
    {
        /// <summary>
        /// 自动ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public int ProductID { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品类别：T1(胎压监测模块)、TPMS((打印机自用的，请不要随意使用))
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// 记录人ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 工装车号
        /// </summary>
        public string ToolCarNo { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// 零件号
        /// </summary>
        public string PartNum { get; set; }

        /// <summary>
        /// 软件版本
        /// </summary>
        public string SoftVersion { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string Yieldly { get; set; }

        /// <summary>
        /// 返修次数
        /// </summary>
        public string ReturnCount { get; set; }

        /// <summary>
        /// 机械编号
        /// </summary>
        public string Machine { get; set; }

        /// <summary>
        /// 车间ID
        /// </summary>
        public string ShopID { get; set; }

        /// <summary>
        /// 翻转方式
        /// </summary>
        public string TurnTo { get; set; }

        /// <summary>
        /// 润滑液
        /// </summary>
        public string Oil { get; set; }

        /// <summary>
        /// 不冻点
        /// </summary>
        public string Freezing { get; set; }

        /// <summary>
        /// 最高速度
        /// </summary>
        public string Speed { get; set; }

        /// <summary>
        /// 电压(VDC)
        /// </summary>
        public string Volatage { get; set; }

        /// <summary>
        /// PLC标识名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// PLC配方名称
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// 打印类型
        /// </summary>
        public string PrintType { get; set; }
    }
}
