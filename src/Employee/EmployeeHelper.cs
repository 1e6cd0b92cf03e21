/*
 * Reads HR and product reference data from the main database and turns table rows into entity
 * objects. Every public method asks DataSourceFactory for the main-database DbHelper, throws an
 * exception carrying LanguageHelper.DataBaseConnectError when none comes back, sets a plain SQL
 * text command, runs it with ToDataTable and copies columns into properties through
 * DataProcessor.RowValue, giving a fallback value for each column. The list methods map all rows
 * of a whole table. The ById methods bind one parameter, read at most one row and pass it to a
 * private converter. The class keeps no fields, and each call requests a helper again.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Zenrolor.Basic;
using Zenrolor.Action.Compressor;
using Zenrolor.Action.Compressor.Employee.Entity;
using Zenrolor.Action.Compressor.Employee;
using Zenrolor.Action.Compressor.Product.PlanInfo.Entity;
using Zenrolor.Action.Compressor.entity;

using Zenrolor.Codd.Session;
using Zenrolor.Gui.Common;
using Zenrolor.Action.Compressor.Entity;


namespace Zenrolor.Action.Compressor.Employee
{
    /// <summary>
    /// Static-only helper; all members are static, so callers use it without creating an instance.
    /// </summary>
    public class EmployeeHelper
    {
        /// <summary>
        /// 获取员工信息
        /// </summary>
        /// <returns><see cref="System.Collections.Generic.List&lt;THrEmployee&gt;">员工列表</see></returns>
        public static List<THrEmployee> GetEmployeeListInfo()
        {
            // Loads all of T_HR_Employee; an empty table yields an empty list, not null.
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            // Parameters are cleared before this unparameterised query so none left on the helper
            // are sent with it.
            ibase.ClearParameter();
            ibase.CommandType = CommandType.Text;

            string sSQL = "select * from T_HR_Employee";
            ibase.CommandText = sSQL;

            // The per-row mapping below repeats ConvertDataRowToBaseEmployeeInfo, so a column
            // added or renamed must be changed in both places to keep GetEmployeeListInfo and
            // GetEmployeeById returning the same shape.
            DataTable dtTemp = ibase.ToDataTable();
            List<THrEmployee> list = new List<THrEmployee>();
            THrEmployee temp = null;
            foreach (DataRow dr in dtTemp.Rows)
            {
                temp = new THrEmployee();
                // EmpID is read as a string and parsed with Convert.ToInt32: "1024" becomes 1024,
                // while an empty or non-numeric string throws FormatException, which aborts the
                // whole list.
                temp.EmpID = Convert.ToInt32(DataProcessor.RowValue(dr, "EmpID", string.Empty));
                temp.EmpName = DataProcessor.RowValue(dr, "EmpName", string.Empty);
                temp.CardNo = DataProcessor.RowValue(dr, "CardNo", string.Empty);
                temp.DeptID = DataProcessor.RowValue(dr, "DeptID", string.Empty);
                temp.PostID = DataProcessor.RowValue(dr, "PostID", string.Empty);
                temp.StateID = DataProcessor.RowValue(dr, "StateID", string.Empty);
                temp.GroupID = DataProcessor.RowValue(dr, "GroupID", string.Empty);
                temp.StationID = DataProcessor.RowValue(dr, "StationID", string.Empty);
                temp.LeaderFlag = DataProcessor.RowValue(dr, "LeaderFlag", string.Empty);
                temp.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                // DateTime.MinValue is the fallback given for RecordTime even though the property
                // is nullable.
                temp.RecordTime = DataProcessor.RowValue(dr, "RecordTime", DateTime.MinValue);
                temp.Passwd = DataProcessor.RowValue(dr, "Passwd", string.Empty);
                temp.Remark = DataProcessor.RowValue(dr, "remark", string.Empty);
                list.Add(temp);
            }
            return list;
        }

        /// <summary>
        /// 根据班组ID获取班组信息
        /// </summary>
        /// <param name="GroupId">班组ID</param>
        /// <returns><see cref="Zenrolor.Action.Compressor.Entity.THrGroup">班组信息</see></returns>
        public static THrGroup GetGroupById(string GroupId)
        {
            // Starts from an empty THrGroup, so when no row matches the caller gets an object with
            // unset fields rather than null.
            THrGroup tTemp = new THrGroup();
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            // The command text is set first, then parameters are cleared and @GroupId is bound;
            // adding the parameter before ClearParameter would drop it.
            ibase.CommandType = CommandType.Text;
            string sSQL = "SELECT top 1 * FROM T_HR_Group WHERE GroupId = @GroupId";
            ibase.CommandText = sSQL;

            ibase.ClearParameter();
            ibase.AddParameter("@GroupId", GroupId);
            DataTable dtTemp = ibase.ToDataTable();

            // The null and zero-row checks let an unknown id fall through to the empty object;
            // "top 1" limits the result to one row, and the break takes the first even if more
            // came back.
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                foreach (DataRow dr in dtTemp.Rows)
                {
                    tTemp = ConvertDataRowToBaseGroupInfo(dr);
                    break;
                }
            }

            return tTemp;
        }
        /// <summary>
        /// Returns null only for a null row; GetGroupById only passes rows taken from a table's
        /// Rows, so from there it yields a filled object. The same column mapping is repeated in
        /// GetGroupListInfo.
        /// </summary>
        private static THrGroup ConvertDataRowToBaseGroupInfo(DataRow dr)
        {
            if (dr != null)
            {
                THrGroup temp = new THrGroup();
                temp.GroupID = DataProcessor.RowValue(dr, "GroupID", string.Empty);
                temp.GroupName = DataProcessor.RowValue(dr, "GroupName", string.Empty);
                temp.Description = DataProcessor.RowValue(dr, "Description", string.Empty);
                temp.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                temp.RecordTime = DataProcessor.RowValue(dr, "RecordTime", DateTime.MinValue);
                return temp;
            }
            return null;

        }

        /// <summary>
        /// Loads all of T_BD_ProductInfo; unlike the HR tables there is no single-row converter, so
        /// this loop is the only place the product columns are mapped.
        /// </summary>
        public static List<TBdProductinfo> GetProductinfoListInfo()
        {
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            ibase.ClearParameter();
            ibase.CommandType = CommandType.Text;

            string sSQL = "select * from T_BD_ProductInfo";
            ibase.CommandText = sSQL;

            DataTable dtTemp = ibase.ToDataTable();
            List<TBdProductinfo> list = new List<TBdProductinfo>();
            TBdProductinfo temp = null;
            foreach (DataRow dr in dtTemp.Rows)
            {
                temp = new TBdProductinfo();
                // ID and ProductID are both parsed with Convert.ToInt32, so a row where either is
                // empty or not a number throws FormatException and no list is returned.
                temp.Id = Convert.ToInt32(DataProcessor.RowValue(dr, "ID", string.Empty));
                temp.ProductID = Convert.ToInt32(DataProcessor.RowValue(dr, "ProductID", string.Empty));
                temp.ProductName = DataProcessor.RowValue(dr, "ProductName", string.Empty);
                temp.ProductCode = DataProcessor.RowValue(dr, "ProductCode", string.Empty);
                temp.ProductType = DataProcessor.RowValue(dr, "ProductType", string.Empty);
                temp.UserID = DataProcessor.RowValue(dr, "UserID", string.Empty);
                temp.UpdateTime = DataProcessor.RowValue(dr, "UpdateTime", DateTime.MinValue);
                temp.ToolCarNo = DataProcessor.RowValue(dr, "ToolCarNo", string.Empty);
                temp.Supplier = DataProcessor.RowValue(dr, "Supplier", string.Empty);
                temp.PartNum = DataProcessor.RowValue(dr, "partNum", string.Empty);
                temp.Yieldly = DataProcessor.RowValue(dr, "Yieldly", string.Empty);
                temp.ReturnCount = DataProcessor.RowValue(dr, "ReturnCount", string.Empty);
                temp.Machine = DataProcessor.RowValue(dr, "Machine", string.Empty);
                temp.ShopID = DataProcessor.RowValue(dr, "ShopID", string.Empty);
                temp.TurnTo = DataProcessor.RowValue(dr, "TurnTo", string.Empty);
                temp.Oil = DataProcessor.RowValue(dr, "Oil", string.Empty);
                temp.Freezing = DataProcessor.RowValue(dr, "Freezing", string.Empty);
                temp.Speed = DataProcessor.RowValue(dr, "Speed", string.Empty);
                temp.Volatage = DataProcessor.RowValue(dr, "Volatage", string.Empty);
                temp.Name = DataProcessor.RowValue(dr, "Name", string.Empty);
                temp.Template = DataProcessor.RowValue(dr, "Template", string.Empty);
                temp.PrintType = DataProcessor.RowValue(dr, "PrintType", string.Empty);
                list.Add(temp);
            }
            return list;
        }


        /// <summary>
        /// 获取班次信息
        /// </summary>
        /// <returns><see cref="System.Collections.Generic.List&lt;tHrShift&gt;">班次信息</see></returns>
        public static List<THrShift> GetShiftListInfo()
        {
            // Loads all of T_HR_Shift; the mapping repeats ConvertDataRowToBaseShiftInfo and must
            // be kept in step with it.
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            ibase.ClearParameter();
            ibase.CommandType = CommandType.Text;

            string sSQL = "select * from T_HR_Shift";
            ibase.CommandText = sSQL;

            DataTable dtTemp = ibase.ToDataTable();
            List<THrShift> list = new List<THrShift>();
            THrShift temp = null;
            foreach (DataRow dr in dtTemp.Rows)
            {
                temp = new THrShift();
                temp.ShiftID = DataProcessor.RowValue(dr, "ShiftID", string.Empty);
                temp.ShiftName = DataProcessor.RowValue(dr, "ShiftName", string.Empty);
                // BeginTime and EndTime fall back to DateTime.MinValue, the same fallback used for
                // RecordTime.
                temp.BeginTime = DataProcessor.RowValue(dr, "BeginTime", DateTime.MinValue);
                temp.EndTime = DataProcessor.RowValue(dr, "EndTime", DateTime.MinValue);
                temp.Description = DataProcessor.RowValue(dr, "Description", string.Empty);
                temp.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                temp.RecordTime = DataProcessor.RowValue(dr, "RecordTime", DateTime.MinValue);
                list.Add(temp);
            }
            return list;
        }

        /// <summary>
        /// 获取班组
        /// </summary>
        /// <returns><see cref="System.Collections.Generic.List&lt;THrGroup&gt;">班组列表</see></returns>
        public static List<THrGroup> GetGroupListInfo()
        {
            // Loads all of T_HR_Group with the same column mapping as
            // ConvertDataRowToBaseGroupInfo.
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            ibase.ClearParameter();
            ibase.CommandType = CommandType.Text;

            string sSQL = "select * from T_HR_Group";
            ibase.CommandText = sSQL;

            DataTable dtTemp = ibase.ToDataTable();
            List<THrGroup> list = new List<THrGroup>();
            THrGroup temp = null;
            foreach (DataRow dr in dtTemp.Rows)
            {
                temp = new THrGroup();
                temp.GroupID = DataProcessor.RowValue(dr, "GroupID", string.Empty);
                temp.GroupName = DataProcessor.RowValue(dr, "GroupName", string.Empty);
                temp.Description = DataProcessor.RowValue(dr, "Description", string.Empty);
                temp.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                temp.RecordTime = DataProcessor.RowValue(dr, "RecordTime", DateTime.MinValue);
                list.Add(temp);
            }
            return list;
        }

        /// <summary>
        /// 根据班次ID获取班次信息
        /// </summary>
        /// <param name="ShiftId">班次ID</param>
        /// <returns><see cref="Zenrolor.Action.Compressor.Entity.THrShift">班次信息</see></returns>
        public static THrShift GetShiftById(string ShiftId)
        {
            // Same flow as GetGroupById: an empty THrShift is returned when no row matches
            // @ShiftId, and at most the first row is converted.
            THrShift tTemp = new THrShift();
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            ibase.CommandType = CommandType.Text;
            string sSQL = "SELECT top 1 * FROM T_HR_Shift WHERE ShiftId = @ShiftId";
            ibase.CommandText = sSQL;

            ibase.ClearParameter();
            ibase.AddParameter("@ShiftId", ShiftId);
            DataTable dtTemp = ibase.ToDataTable();

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                foreach (DataRow dr in dtTemp.Rows)
                {
                    tTemp = ConvertDataRowToBaseShiftInfo(dr);
                    break;
                }
            }

            return tTemp;
        }

        /// <summary>
        /// Returns null only for a null row; otherwise copies the seven shift columns with string
        /// or DateTime.MinValue fallbacks.
        /// </summary>
        private static THrShift ConvertDataRowToBaseShiftInfo(DataRow dr)
        {
            if (dr != null)
            {
                THrShift temp = new THrShift();
                temp.ShiftID = DataProcessor.RowValue(dr, "ShiftID", string.Empty);
                temp.ShiftName = DataProcessor.RowValue(dr, "ShiftName", string.Empty);
                temp.BeginTime = DataProcessor.RowValue(dr, "BeginTime", DateTime.MinValue);
                temp.EndTime = DataProcessor.RowValue(dr, "EndTime", DateTime.MinValue);
                temp.Description = DataProcessor.RowValue(dr, "Description", string.Empty);
                temp.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                temp.RecordTime = DataProcessor.RowValue(dr, "RecordTime", DateTime.MinValue);
                return temp;
            }
            return null;

        }
        
        /// <summary>
        /// 根据员工ID获取员工信息
        /// </summary>
        /// <param name="EmployeeId">员工ID</param>
        /// <returns><see cref="Zenrolor.Action.Compressor.Employee.Entity.THrEmployee">员工信息</see></returns>
        public static THrEmployee GetEmployeeById(string EmployeeId)
        {
            // Starts from an empty THrEmployee, so an unknown id returns an object whose EmpID is
            // the int default 0 rather than null; the id is bound to @EmpID as the given string.
            THrEmployee tTemp = new THrEmployee();
            DbHelper ibase = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            if (ibase == null)
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            ibase.CommandType = CommandType.Text;
            string sSQL = "SELECT top 1 * FROM T_HR_Employee WHERE EmpID = @EmpID";
            ibase.CommandText = sSQL;

            ibase.ClearParameter();
            // Clearing first means only @EmpID is bound to this query.
            ibase.AddParameter("@EmpID", EmployeeId);
            DataTable dtTemp = ibase.ToDataTable();

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                foreach (DataRow dr in dtTemp.Rows)
                {
                    tTemp = ConvertDataRowToBaseEmployeeInfo(dr);
                    break;
                }
            }

            return tTemp;
        }

        /// <summary>
        /// Returns null only for a null row; EmpID goes through Convert.ToInt32, so an empty or
        /// non-numeric value throws FormatException instead of returning a partial object.
        /// </summary>
        private static THrEmployee ConvertDataRowToBaseEmployeeInfo(DataRow dr)
        {
            if (dr != null)
            {
                THrEmployee temp = new THrEmployee();
                temp.EmpID = Convert.ToInt32(DataProcessor.RowValue(dr, "EmpID", string.Empty));
                temp.EmpName = DataProcessor.RowValue(dr, "EmpName", string.Empty);
                temp.CardNo = DataProcessor.RowValue(dr, "CardNo", string.Empty);
                temp.DeptID = DataProcessor.RowValue(dr, "DeptID", string.Empty);
                temp.PostID = DataProcessor.RowValue(dr, "PostID", string.Empty);
                temp.StateID = DataProcessor.RowValue(dr, "StateID", string.Empty);
                temp.GroupID = DataProcessor.RowValue(dr, "GroupID", string.Empty);
                temp.StationID = DataProcessor.RowValue(dr, "StationID", string.Empty);
                temp.LeaderFlag = DataProcessor.RowValue(dr, "LeaderFlag", string.Empty);
                temp.RecorderID = DataProcessor.RowValue(dr, "RecorderID", string.Empty);
                temp.RecordTime = DataProcessor.RowValue(dr, "RecordTime", DateTime.MinValue);
                temp.Passwd = DataProcessor.RowValue(dr, "Passwd", string.Empty);
                temp.Remark = DataProcessor.RowValue(dr, "remark", string.Empty);
                return temp;
            }
            return null;

        }
    }
}
