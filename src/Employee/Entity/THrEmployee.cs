/*
 * Holds one row of T_HR_Employee as filled by EmployeeHelper: EmpID is an int, RecordTime a
 * nullable DateTime, and every other column a string, so codes such as DeptID or LeaderFlag are
 * not parsed here.
 */
using System;

namespace Zenrolor.Action.Compressor.Employee.Entity
{
    public class THrEmployee
    {
        public int EmpID
        {
            get;
            set;
        }
        public string EmpName
        {
            get;
            set;
        }
        public string CardNo
        {
            get;
            set;
        }
        public string DeptID
        {
            get;
            set;
        }
        public string PostID
        {
            get;
            set;
        }
        public string StateID
        {
            get;
            set;
        }
        public string GroupID
        {
            get;
            set;
        }
        public string StationID
        {
            get;
            set;
        }
        public string LeaderFlag
        {
            get;
            set;
        }
        public string RecorderID
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, but the EmployeeHelper mappings pass DateTime.MinValue as the fallback for it.
        /// </summary>
        public DateTime? RecordTime
        {
            get;
            set;
        }
        public string Passwd
        {
            get;
            set;
        }
        public string Remark
        {
            get;
            set;
        }
    }
}
