using System;

namespace Zenrolor.Action.Compressor.PlanInfo.Entity
{
    /// <summary>
    /// Object for table 计划记录 
    /// </summary>
    public class TRpShiftinfo
    {
        /// <summary>
        /// 计划实体构造器
        /// </summary>
        public TRpShiftinfo()
        {
        }

        /// <summary>
        /// 车号
        /// </summary>
        public string ShiftNo { get; set; }

        /// <summary>
        /// 操作员工
        /// </summary>
        public string EmpID { get; set; }


        /// <summary>
        /// 控制系统,保存此计划的计算机名称
        /// </summary>
        public string ComputerName { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string MachineNo { get; set; }

        /// <summary>
        /// 上车时间
        /// </summary>
        public DateTime? CarryTime { get; set; }

        /// <summary>
        /// 班次编号
        /// </summary>
        public string ShiftID { get; set; }

        /// <summary>
        /// 班组编号
        /// </summary>
        public string GroupID { get; set; }

        /// <summary>
        /// 工单来源
        /// </summary>
        public string RecorderID { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime? RecordTime { get; set; }

        /// <summary>
        /// 计划量
        /// </summary>
        public string PlanAmount { get; set; }

        /// <summary>
        /// 实际量
        /// </summary>
        public string RealAmount { get; set; }

        /// <summary>
        /// 下安状态
        /// </summary>
        public string DownLoadFlag { get; set; }

        /// <summary>
        /// 计划开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// 计划结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
    }
}
