/*
 * Static database and grid helpers for the shift-plan table T_RP_ShiftInfo, used by the plan
 * actions. GetPlanData builds the display table, putting lookup names in place of ids and turning
 * the stored status code into text. StateToValue maps that text back to PlanState for
 * SetBackColor's row colours. getPlanInfoByPlanId reads one raw row into a TRpShiftinfo, which
 * callers change and pass to UpdateBasePlanStateInfo, while SaveBasePlanInfo and DeletePlan insert
 * and remove rows by ShiftNo. Each database method gets the Compressor DbHelper from
 * DataSourceFactory; when there is none, the read methods throw and the write methods return
 * false.
 */
namespace Zenrolor.Action.Compressor.Product.PlanInfo
{
    using ICSharpCode.Core;
    using Zenrolor.Codd.Session;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Zenrolor.Basic;
    using Zenrolor.Action.Compressor.PlanInfo.Entity;
    using Zenrolor.Action.Compressor.Product.PlanInfo.Entity;
    using Zenrolor.Action.Base;

    /// <summary>
    /// 计划操作辅助类
    /// </summary>
    public class PlanHelper
    {
        /// <summary>
        /// Set to true by RefreshAction after the grid has been bound and coloured.
        /// </summary>
        private static bool _isInit = false;//是否初始化
        public static bool IsInit
        {
            get
            {
                return _isInit;
            }
            set
            {
                // The setter locks on the interned empty string, the same object every lock
                // (string.Empty) here and in RefreshAction uses, so it waits for any styling or
                // rebinding in progress; the getter reads without locking.
                lock (string.Empty)
                {
                    _isInit = value;
                }
            }
        }

        /// <summary>
        /// 设置网格控件效果（网格控件的表头、字体和行样式）
        /// </summary>
        public static void SetDataGridViewStyle(DataGridView grid)
        {
            lock (string.Empty)
            {
                try
                {
                    // A null grid is logged as a warning and left unchanged.
                    if (grid == null)
                    {
                        LoggingService.Warn("设置计划背景色失败：网格控件为null");
                        return;
                    }

                    // Row template settings apply only to rows added after this call, so rows
                    // already in the grid keep their height.
                    grid.RowTemplate.Height = 28; /*网格控件的行高*/
                    grid.DefaultCellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));  /* 网格控件的字体*/
                    grid.ColumnHeadersHeight = 28; /*网格控件的表头 行高，*/
                    grid.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));   /*网格控件的表头字体*/

                    grid.RowHeadersVisible = false;//使网格控件的行表头不可见

                }
                catch (Exception ex)
                {
                    LoggingService.Error("【当班计划】设置（网格控件）的表头、字体和行样式SetDataGridViewStyle失败：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置当班计划执行状态的颜色（网格控件）
        /// </summary>
        /// <param name="grid">网格控件</param>
        public static void SetBackColor(DataGridView grid)
        {
            lock (string.Empty)
            {
                try
                {
                    // A hidden grid is skipped as well, so it keeps its old or default colours
                    // until SetBackColor runs again while it is visible.
                    if (grid == null || !grid.Visible)
                    {
                        LoggingService.Warn("设置计划背景色失败：网格控件为null或不可见");
                        return;
                    }

                    // A selected row is painted in the selection colour, so clearing the selection
                    // lets the status colours show.
                    grid.ClearSelection();
                    grid.ColumnHeadersHeight = 25; /*网格控件的表头 行高*/
                    grid.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));   /*网格控件的表头字体*/

                    grid.RowHeadersVisible = false;//使网格控件的行表头不可见

                    grid.RowTemplate.Height = 28; /*网格控件的行高*/
                    grid.RowsDefaultCellStyle.Font = new Font("宋体", 12f, FontStyle.Bold);  /* 网格控件的字体*/
                    //判断每一行中，指定单元格的值为哪一个状态，给并背景色
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        // A DBNull cell, which GetPlanData's CASE yields for an unknown code,
                        // turns into an empty string and state 0. A null Value throws instead; the
                        // catch below logs it, and rows after it keep their previous colours.
                        int state = StateToValue(row.Cells["DownLoadFlag"].Value.ToString());


                        // State 0 is Waiting; any text not in StateToValue also gives 0 and is
                        // coloured as waiting.
                        switch (state)
                        {
                            case (int)PlanState.Waiting:
                                {
                                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 204);

                                    break;
                                }
                            case (int)PlanState.Received:
                                {
                                    row.DefaultCellStyle.BackColor = Color.GreenYellow;

                                    break;
                                }
                            case (int)PlanState.Completed:
                                {
                                    // The grid's columns are GetPlanData's RealAmount and
                                    // PlanAmount.
                                    int realAmount = Convert.ToInt32(row.Cells["RealAmount"].Value);
                                    // Completed plans short of target share the terminated colour.
                                    // For example, RealAmount 80 against PlanAmount 100 gives
                                    // (220,220,120), while 100 or more gives grey (220,220,220). A
                                    // DBNull amount makes Convert.ToInt32 throw, which ends the
                                    // loop through the catch.
                                    if (realAmount < Convert.ToInt32(row.Cells["PlanAmount"].Value))
                                    {
                                        row.DefaultCellStyle.BackColor = Color.FromArgb(220, 220, 120);
                                    }
                                    else
                                    {
                                        row.DefaultCellStyle.BackColor = Color.FromArgb(220, 220, 220);
                                    }
                                    break;
                                }
                            case (int)PlanState.Terminated:
                                {
                                    row.DefaultCellStyle.BackColor = Color.FromArgb(220, 220, 120);

                                    break;
                                }
                        }
                    }




                }
                catch (Exception ex)
                {
                    LoggingService.Error("设置计划背景色失败：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 当班计划状态对应的int值
        /// </summary>
        /// <param name="stateInfo">要执行的操作状态</param>
        /// <returns>操作状态对应的int值</returns>
        public static int StateToValue(string stateInfo)
        {
            int state = 0;

            // The comparison is exact and matches the labels GetPlanData's CASE emits. Null, empty
            // or any other text leaves the starting 0; for example, "已完成" returns
            // PlanState.Completed.
            if (stateInfo == "待执行")
            {
                state = (int)PlanState.Waiting;
            }
            else if (stateInfo == "执行中")
            {
                state = (int)PlanState.Received;
            }
            else if (stateInfo == "已完成")
            {
                state = (int)PlanState.Completed;
            }
            else if (stateInfo == "已终止")
            {
                state = (int)PlanState.Terminated;
            }
            return state;
        }

        /// <summary>
        /// 获取计划列表数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPlanData()
        {
            DbHelper dbHelper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
            // No helper means no connection, and unlike the save, update and delete helpers this
            // throws to the caller.
            if (dbHelper == null) { throw new Exception(LanguageHelper.DataBaseConnectError); }
            dbHelper.ClearParameter();
            dbHelper.CommandType = CommandType.Text;
            // DownLoadFlag is translated '0' to pending, '1' to running, '2' to finished and '3'
            // to terminated; any other code becomes NULL.
            string sql = @"  select ShiftNo,t2.EmpName as EmpID,t5.ProductName as MachineNo,t1.PlanAmount,t1.RealAmount,t3.ShiftName as ShiftID,t4.GroupName as GroupID,case DownLoadFlag when '0' then '待执行' when '1' then '执行中' when '2' then '已完成' when '3' then '已终止' end as DownLoadFlag,t1.BeginTime,t1.EndTime,t1.CreateTime from T_RP_ShiftInfo t1 left join dbo.T_HR_Employee t2 on t1.EmpID = t2.EmpID left join dbo.T_HR_Shift t3 on t1.ShiftID = t3.ShiftID left join dbo.T_HR_Group t4 on t1.GroupID = t4.GroupID left join dbo.T_BD_ProductInfo t5 on t1.MachineNo = t5.ProductID  order by CreateTime desc ";

            // The aliases reuse the id column names but carry display values: EmpID holds the
            // employee name, MachineNo the product name joined on ProductID, and ShiftID and
            // GroupID the shift and group names. The left joins keep plans whose lookups match
            // nothing, with NULL names, and the newest plans by CreateTime come first.
            dbHelper.CommandText = sql;
            DataTable dataSource = dbHelper.ToDataTable();
            return dataSource;
        }



        /// <summary>
        /// 保存新的基本生产计划到数据库表BasePlanInfo中的T_RP_ShiftInfo表
        /// </summary>
        /// <param name="base_PlanInfo">定义的新的基本计划信息</param>
        /// <returns>False when the plan was not saved; the error is logged.</returns>
        public static bool SaveBasePlanInfo(TRpShiftinfo base_PlanInfo)
        {
            // Any failure, including a missing helper, is caught, logged with its message and
            // reported as false, so the caller gets no exception.
            try
            {
                DbHelper dbHelper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
                if (dbHelper == null) { throw new Exception(LanguageHelper.DataBaseConnectError); }
                dbHelper.ClearParameter();
                dbHelper.CommandType = CommandType.Text;

                string sql = @"insert into T_RP_ShiftInfo (ShiftNo, EmpID, ComputerName, MachineNo, CarryTime, ShiftID, GroupID,  RecorderID, RecordTime, 
                                PlanAmount,RealAmount,DownLoadFlag,BeginTime, EndTime,CreateTime) VALUES (@ShiftNo, @EmpID, @ComputerName, @MachineNo, @CarryTime,
                                @ShiftID,@GroupID ,@RecorderID, @RecordTime, @PlanAmount,@RealAmount,@DownLoadFlag,@BeginTime, @EndTime,@CreateTime)";

                // Every column comes from the entity as a parameter, so the row is stored exactly
                // as given. A DownLoadFlag outside '0' to '3' is stored but shown as NULL by
                // GetPlanData.
                dbHelper.CommandText = sql;

                dbHelper.AddParameter("@ShiftNo", base_PlanInfo.ShiftNo);
                dbHelper.AddParameter("@EmpID", base_PlanInfo.EmpID);
                dbHelper.AddParameter("@ComputerName", base_PlanInfo.ComputerName);
                dbHelper.AddParameter("@MachineNo", base_PlanInfo.MachineNo);
                dbHelper.AddParameter("@CarryTime", base_PlanInfo.CarryTime);
                dbHelper.AddParameter("@ShiftID", base_PlanInfo.ShiftID);
                dbHelper.AddParameter("@GroupID", base_PlanInfo.GroupID);
                dbHelper.AddParameter("@RecorderID", base_PlanInfo.RecorderID);
                dbHelper.AddParameter("@RecordTime", base_PlanInfo.RecordTime);
                dbHelper.AddParameter("@PlanAmount", base_PlanInfo.PlanAmount);
                dbHelper.AddParameter("@RealAmount", base_PlanInfo.RealAmount);
                dbHelper.AddParameter("@DownLoadFlag", base_PlanInfo.DownLoadFlag);
                dbHelper.AddParameter("@BeginTime", base_PlanInfo.BeginTime);
                dbHelper.AddParameter("@EndTime", base_PlanInfo.EndTime);
                dbHelper.AddParameter("@CreateTime", base_PlanInfo.CreateTime);
                dbHelper.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                LoggingService.Error("当班计划—添加计划失败" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 根据计划号获取计划详细信息，返回计划基本信息实体类
        /// </summary>
        /// <param name="ShiftNo">计划号</param>
        /// <returns>生产计划信息</returns>
        public static TRpShiftinfo getPlanInfoByPlanId(string ShiftNo)
        {
            // With no matching row this empty entity is returned, not null, so a miss shows up as
            // empty fields.
            TRpShiftinfo base_ProdInfo = new TRpShiftinfo();
            DbHelper dbHelper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
            if (dbHelper == null) { throw new Exception(LanguageHelper.DataBaseConnectError); }
            dbHelper.CommandType = CommandType.Text;
            // This query has no CASE or joins, so DownLoadFlag arrives as the stored code rather
            // than the grid's label, and the id columns hold ids rather than names.
            String sql = "SELECT top 1 * FROM T_RP_ShiftInfo WHERE ShiftNo = @ShiftNo";
            dbHelper.CommandText = sql;
            dbHelper.AddParameter("@ShiftNo", ShiftNo);
            DataTable dataSource = dbHelper.ToDataTable();

            if (dataSource != null && dataSource.Rows.Count > 0)
            {
                // Only the first row is converted; the top 1 and the break both limit it to one.
                foreach (DataRow dr in dataSource.Rows)
                {
                    base_ProdInfo = ConvertDataRowToBasePlanInfo(dr);
                    break;
                }
            }
            return base_ProdInfo;
        }

        /// <summary>
        /// Copies each column by name into a new TRpShiftinfo. DataProcessor.RowValue is given
        /// string.Empty as the fallback for text columns, including PlanAmount and RealAmount, and
        /// default(DateTime) for times. A null row gives null.
        /// </summary>
        private static TRpShiftinfo ConvertDataRowToBasePlanInfo(DataRow dr)
        {
            if (dr != null)
            {
                TRpShiftinfo entity = new TRpShiftinfo();
                entity.ShiftNo = DataProcessor.RowValue(dr, "ShiftNo", string.Empty);
                entity.EmpID = DataProcessor.RowValue(dr, "EmpID", string.Empty);
                entity.ComputerName = DataProcessor.RowValue(dr, "ComputerName", string.Empty);
                entity.MachineNo = DataProcessor.RowValue(dr, "MachineNo", string.Empty);
                entity.CarryTime = DataProcessor.RowValue(dr, "CarryTime", default(DateTime));
                entity.ShiftID = DataProcessor.RowValue(dr, "ShiftID", string.Empty);
                entity.GroupID = DataProcessor.RowValue(dr, "GroupID", string.Empty);

                entity.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                entity.RecordTime = DataProcessor.RowValue(dr, "RecordTime", default(DateTime));
                entity.PlanAmount = DataProcessor.RowValue(dr, "PlanAmount", string.Empty);
                entity.RealAmount = DataProcessor.RowValue(dr, "RealAmount", string.Empty);
                entity.DownLoadFlag = DataProcessor.RowValue(dr, "DownLoadFlag", string.Empty);
                entity.BeginTime = DataProcessor.RowValue(dr, "BeginTime", default(DateTime));
                entity.EndTime = DataProcessor.RowValue(dr, "EndTime", default(DateTime));
                entity.CreateTime = DataProcessor.RowValue(dr, "CreateTime", default(DateTime));
                return entity;
            }
            else { return null; }
        }

        /// <summary>
        /// 修改指定的固定计划实体信息
        /// </summary>
        /// <param name="base_PlanInfo"></param>
        /// <returns></returns>
        public static bool UpdateBasePlanStateInfo(TRpShiftinfo base_PlanInfo)
        {
            // Writes EmpID, MachineNo, ShiftID, GroupID, DownLoadFlag, BeginTime and PlanAmount to
            // the row with the entity's ShiftNo. ComputerName, CarryTime, RecorderID, RecordTime,
            // RealAmount, EndTime and CreateTime keep their stored values, and passing an entity
            // read by getPlanInfoByPlanId leaves the written fields as they were apart from those
            // changed.
            bool sucess = false;
            string sql = "";
            try
            {
                DbHelper dbHelper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
                if (dbHelper == null) { throw new Exception(LanguageHelper.DataBaseConnectError); }
                dbHelper.CommandType = CommandType.Text;
                sql = "update T_RP_ShiftInfo set EmpID = @EmpID, MachineNo = @MachineNo, ShiftID = @ShiftID,GroupID = @GroupID, DownLoadFlag = @DownLoadFlag, BeginTime = @BeginTime,PlanAmount = @PlanAmount where ShiftNo = @ShiftNo  ";
                dbHelper.ClearParameter();
                dbHelper.CommandText = sql;
                dbHelper.AddParameter("@ShiftNo", base_PlanInfo.ShiftNo);
                dbHelper.AddParameter("@EmpID", base_PlanInfo.EmpID);
                dbHelper.AddParameter("@MachineNo", base_PlanInfo.MachineNo);
                dbHelper.AddParameter("@ShiftID", base_PlanInfo.ShiftID);
                dbHelper.AddParameter("@GroupID", base_PlanInfo.GroupID);
                dbHelper.AddParameter("@DownLoadFlag", base_PlanInfo.DownLoadFlag);
                dbHelper.AddParameter("@PlanAmount", base_PlanInfo.PlanAmount);
                dbHelper.AddParameter("@BeginTime", base_PlanInfo.BeginTime);
                // Zero matched rows still count as success. Only an exception returns false, and
                // it is swallowed without logging.
                dbHelper.ExecuteNonQuery();
                sucess = true;
                return sucess;
            }
            catch (Exception)
            {
                return sucess;
            }
        }
        /// <summary>
        /// 删除指定计划号的计划信息
        /// </summary>
        /// <param name="planId"></param>
        /// <returns></returns>
        public static bool DeletePlan(string planId)
        {
            // Removes every row with that ShiftNo, and a missing plan still returns true. Any
            // exception, including a missing connection, returns false without logging.
            try
            {
                DbHelper dbHelper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.Compressor);
                if (dbHelper == null) { throw new Exception(LanguageHelper.DataBaseConnectError); }
                dbHelper.CommandType = CommandType.Text;
                dbHelper.ClearParameter();
                string sql = @"DELETE FROM T_RP_ShiftInfo WHERE ShiftNo = @ShiftNo";
                dbHelper.CommandText = sql;
                dbHelper.AddParameter("@ShiftNo", planId);
                dbHelper.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
