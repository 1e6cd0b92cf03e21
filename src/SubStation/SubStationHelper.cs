/*
 * Writes device OEE and device-state samples, and reads or writes substation and product-change
 * records, all through the TocContextFactory database connection. TimerRunService calls the two
 * instance inserts from its one-minute timer, and the static methods serve callers by line name or
 * product ID. Each database method fetches its own DbHelper, clears its parameters and sets a text
 * command. The inserts throw when no helper exists but only log database errors. The substation
 * queries let every error propagate, the product-change read and type lookup log and return an
 * empty result, and the update returns false without logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ICSharpCode.Core;
using Zenrolor.Action.Compressor.entity;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;
using Zenrolor.Action.Compressor.PlanInfo.Entity;
using Zenrolor.Action.Compressor.Entity;

namespace Zenrolor.Action.Compressor.SubStation
{
    public class SubStationHelper
    {
        #region 扫描上下线Oee
        /// <summary>
        /// 设备OEE数据补录
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <param name="CompleteCount"></param>
        /// <param name="QtyCount"></param>
        public void InsertDeviceOeeInfo(string DeviceID, int CompleteCount, int QtyCount)
        {
            // The helper check sits outside the try, so a missing connection propagates to the
            // caller while SQL errors inside the try are only logged.
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
            if (helper == null)//TocContextFactory 数据连接对象为空时
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            try
            {

                helper.ClearParameter();
                helper.CommandType = CommandType.Text;
                // Each call writes one row with the values as passed. From the timer, readings of
                // 5 and 3 arrive as CompleteCount 8 and QtyCount 3.
                string cmdText = "INSERT INTO SCADA_PRAMERTER_VALUE" +
                    "(DeviceID, CompleteCount, QtyCount) VALUES(@DeviceID,@CompleteCount,@QtyCount)";
                helper.CommandText = cmdText;

                helper.AddParameter("@CompleteCount", CompleteCount);
                helper.AddParameter("@QtyCount", QtyCount);
                helper.AddParameter("@DeviceID", DeviceID);
                helper.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // Only the exception text is logged; the caller gets no signal that the row was
                // not written.
                LoggingService.Error(string.Format("{0}", ex.ToString()));
            }
        }
        #endregion


        #region 扫描设备工作状态
        /// <summary>
        /// 设备状态数据补录
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <param name="DeviceState"></param>
        /// <param name="LineID"></param>
        public void InsertDeviceStateInfo(string DeviceID, string DeviceState, string LineID)
        {
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
            if (helper == null)//TocContextFactory 数据连接对象为空时
            {
                // The timer's catch logs this throw.
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            try
            {

                helper.ClearParameter();
                helper.CommandType = CommandType.Text;
                // When called from the timer, DeviceState is the text of a single bit, "0" or "1",
                // and LineID is "A".
                string cmdText = "INSERT INTO base_Device_State(DeviceID, DeviceState,LineID) VALUES(@DeviceID,@DeviceState,@LineID)";
                helper.CommandText = cmdText;

                // No existing row is checked, so every call adds a new state row even when the
                // state has not changed.
                helper.AddParameter("@DeviceState", DeviceState);
                helper.AddParameter("@LineID", LineID);
                helper.AddParameter("@DeviceID", DeviceID);
                helper.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                LoggingService.Error(string.Format("{0}", ex.ToString()));
            }
        }
        #endregion
        #region 变电站
        /// <summary>
        /// Returns the T_BD_SubStation rows whose PLCName contains LineName anywhere. Errors,
        /// including a missing helper, propagate to the caller.
        /// </summary>
        public static DataTable getSubstationByLineName(string LineName)
        {
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
            if (helper == null)//TocContextFactory 数据连接对象为空时
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            helper.ClearParameter();
            helper.CommandType = CommandType.Text;
            // A null or empty LineName selects every station.
            string strTemp = "select * from T_BD_SubStation  where 1 = 1 ";
            if (!string.IsNullOrEmpty(LineName))
            {
                // "where 1 = 1" lets this optional clause start with "and". With LineName "A",
                // @LineName becomes "%A%", which matches PLC names such as "A" and "LA1".
                strTemp += "and PLCName like @LineName ";
                helper.AddParameter("@LineName", "%" + LineName + "%");
            }

            helper.CommandText = strTemp;
            helper.CommandType = CommandType.Text;
            DataTable dt = helper.ToDataTable();
            return dt;
        }

        /// <summary>
        /// Maps each row into a TBdSubstation, copying only ID, StationID, StationCode, StationName
        /// and PLCName. When no row matches, the result is an empty list, not null.
        /// </summary>
        public static List<TBdSubstation> GetSubstationList(string LineName)
        {
            DataTable dt = getSubstationByLineName(LineName);
            List<TBdSubstation> list = new List<TBdSubstation>();
            foreach (DataRow dr in dt.Rows)
            {
                TBdSubstation Substation = new TBdSubstation();
                // ID and StationID go through Convert.ToInt32. Any exception there leaves the
                // method without returning a partial list.
                Substation.Id = Convert.ToInt32(DataProcessor.RowValue(dr, "ID", string.Empty));
                Substation.StationID = Convert.ToInt32(DataProcessor.RowValue(dr, "StationID", string.Empty));
                Substation.StationCode = DataProcessor.RowValue(dr, "StationCode", string.Empty);
                #region 其他
                Substation.StationName = DataProcessor.RowValue(dr, "StationName", string.Empty);
                Substation.PLCName = DataProcessor.RowValue(dr, "PLCName", string.Empty);
                #endregion
                list.Add(Substation);
            }
            return list;
        }
        #endregion
        /// <summary>
        /// 根据产线名称获取产品切换信息
        /// </summary>
        /// <returns></returns>
        public static TRpProductchangeinfo GetProductChangeInfoList(string LineName)
        {
            
            // Any failure, including a missing connection, is logged and returns an empty object
            // rather than throwing, so callers cannot tell "no record" from "error".
            try
            {
                // The object is created before the query, so finding no row returns this empty
                // object.
                TRpProductchangeinfo rpProductchangeinfo = new TRpProductchangeinfo();
                DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
                if (helper == null)//TocContextFactory 数据连接对象为空时
                {
                    throw new Exception(LanguageHelper.DataBaseConnectError);
                }
                helper.CommandType = CommandType.Text;
                string cmdText = @"SELECT top 1 * FROM T_RP_ProductChangeInfo WHERE LineName = @LineName";
                helper.CommandText = cmdText;
                helper.ClearParameter();
                // This matches LineName exactly, unlike the LIKE search in
                // getSubstationByLineName. When one line has several rows, TOP 1 without ORDER BY
                // leaves the choice of row to the database.
                helper.AddParameter("@LineName", LineName);
                DataTable data = helper.ToDataTable();
                if (data != null && data.Rows.Count > 0)
                {

                    foreach (DataRow dr in data.Rows)
                    {
                        rpProductchangeinfo = ConvertDataRowToBaseTRpProductchangeinfo(dr);
                        break;
                    }
                }
                return rpProductchangeinfo;
            }
            catch (Exception ex)
            {
                LoggingService.Error(string.Format("{0}", ex.ToString()));
                return new TRpProductchangeinfo();
            }
        }


        #region 将行记录转换 tocContext 的产品信息
        /// <summary>
        /// 将行记录转换 tocContext 的产品信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private static TRpProductchangeinfo ConvertDataRowToBaseTRpProductchangeinfo(DataRow dr)
        {
            if (dr != null)
            {
                // BeginTime, EndTime and InsertTime are not read from the row.
                // UpdateBaseT_RP_ProductChangeInfo writes all seven columns from the object, so a
                // read-then-update must set those three first.
                TRpProductchangeinfo _rpInfo = new TRpProductchangeinfo();
                _rpInfo.Id = Convert.ToInt32(DataProcessor.RowValue(dr, "id", string.Empty));
                _rpInfo.ProductId = Convert.ToInt32(DataProcessor.RowValue(dr, "ProductId", string.Empty));
                _rpInfo.Operator= DataProcessor.RowValue(dr, "Operator", string.Empty);
                _rpInfo.PersonInCharge= DataProcessor.RowValue(dr, "PersonInCharge", string.Empty);
                _rpInfo.LineName= DataProcessor.RowValue(dr, "LineName", string.Empty);
                
                return _rpInfo;
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// 插入产品切换
        /// </summary>
        /// <param name="rpProductchangeinfo"></param>
        public static void InsertProductChangeInfo(TRpProductchangeinfo rpProductchangeinfo)
        {
            // As with the device inserts, a missing helper throws before the try, while database
            // errors inside the try are logged and the call returns normally.
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
            if (helper == null)//TocContextFactory 数据连接对象为空时
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            try
            {

                helper.ClearParameter();
                helper.CommandType = CommandType.Text;
                // All seven values come from the object as they are. Nothing is filled in here, so
                // the caller must set InsertTime and the two other times itself.
                string cmdText = "INSERT INTO T_RP_ProductChangeInfo" +
                    "(ProductId, PersonInCharge,Operator,BeginTime,EndTime,InsertTime,LineName) VALUES(@ProductId, @PersonInCharge,@Operator,@BeginTime,@EndTime,@InsertTime,@LineName)";
                helper.CommandText = cmdText;

                helper.AddParameter("@ProductId", rpProductchangeinfo.ProductId);
                helper.AddParameter("@PersonInCharge", rpProductchangeinfo.PersonInCharge);
                helper.AddParameter("@Operator", rpProductchangeinfo.Operator);
                helper.AddParameter("@BeginTime", rpProductchangeinfo.BeginTime);
                helper.AddParameter("@EndTime", rpProductchangeinfo.EndTime);
                helper.AddParameter("@InsertTime", rpProductchangeinfo.InsertTime);
                helper.AddParameter("@LineName", rpProductchangeinfo.LineName);
                helper.ExecuteNonQuery();
                

            }
            catch (Exception ex)
            {
                LoggingService.Error(string.Format("{0}", ex.ToString()));
            }
        }

        #region 修改基本数据：T_RP_ProductChangeInfo

        /// <summary>
        /// 更新产品切换信息
        /// </summary>
        /// <param name="TRpProductchangeinfo"></param>
        public static bool UpdateBaseT_RP_ProductChangeInfo(TRpProductchangeinfo TRpProductchangeinfo)
        {
            // b becomes true only after ExecuteNonQuery returns, so true means the statement ran.
            // The affected-row count is not checked, so an id that matches no row still gives
            // true.
            bool b = false;
            string sqlCmd = "";
            try
            {
                DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
                if (helper == null)//TocContextFactory 数据连接对象为空时
                {
                    throw new Exception(LanguageHelper.DataBaseConnectError);
                }
                helper.CommandType = CommandType.Text;
                // Every column except id is overwritten from the object, so unset fields are
                // written too; the row is chosen by id alone.
                sqlCmd = @"update T_RP_ProductChangeInfo set ProductId = @ProductId, PersonInCharge = @PersonInCharge, EndTime = @EndTime,Operator = @Operator, InsertTime = @InsertTime, BeginTime = @BeginTime,LineName = @LineName where id = @id  ";
                helper.ClearParameter();
                helper.CommandText = sqlCmd;
                helper.AddParameter("@id", TRpProductchangeinfo.Id);
                helper.AddParameter("@ProductId", TRpProductchangeinfo.ProductId);
                helper.AddParameter("@PersonInCharge", TRpProductchangeinfo.PersonInCharge);
                helper.AddParameter("@EndTime", TRpProductchangeinfo.EndTime);
                helper.AddParameter("@Operator", TRpProductchangeinfo.Operator);
                helper.AddParameter("@InsertTime", TRpProductchangeinfo.InsertTime);
                helper.AddParameter("@BeginTime", TRpProductchangeinfo.BeginTime);
                helper.AddParameter("@LineName", TRpProductchangeinfo.LineName);
                helper.ExecuteNonQuery();

                b = true;
                return b;
            }
            catch (Exception)
            {
                // Any exception, including a missing helper, gives false and is not logged.
                return b;
            }

        }
        #endregion

        #region 通过产品ID获取产品信息
        /// <summary>
        /// 通过产品ID获取产品信息
        /// </summary>
        /// <param name="ProductID"></param>
        /// <returns></returns>
        public static string GetProductTypeInfoByProductID(string ProductID)
        {
          // Returns "" on any failure, which is logged, including when no product matches:
          // ToScalar then yields null and ToString throws into the catch.
          string type = "";
           

            try
            {
                DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
                if (helper == null)//TocContextFactory 数据连接对象为空时
                {
                    throw new Exception(LanguageHelper.DataBaseConnectError);
                }
                helper.CommandType = CommandType.Text;
                string cmdText = @"SELECT top 1  ProductType FROM T_BD_ProductInfo WHERE ProductID = @ProductID";
                helper.CommandText = cmdText;
                helper.ClearParameter();
                helper.AddParameter("@ProductID", ProductID);
                type = helper.ToScalar().ToString();
               
               
                return type;
            }
            catch (Exception ex)
            {
                LoggingService.Error(string.Format("{0}", ex.ToString()));
                return type;
            }
        }
        #endregion
    }
}
