/*
 * Checks that the EmployeeHelper reads map rows of the employee, group, shift and product tables
 * onto their entities. Each test puts its rows straight into the database file.
 */
using System;
using System.Linq;
using Xunit;
using Zenrolor.Action.Compressor.Employee;

namespace Zenrolor.Action.Compressor.Tests
{
    public class EmployeeHelperTests : HostTest
    {
        [Fact]
        public void EmployeeListIsReadFromTheDatabase()
        {
            Execute("insert into T_HR_Employee (EmpID, EmpName, GroupID, remark) values (7, 'Li', 'G1', 'night')");

            var employee = EmployeeHelper.GetEmployeeListInfo().Single();

            Assert.Equal(7, employee.EmpID);
            Assert.Equal("Li", employee.EmpName);
            Assert.Equal("G1", employee.GroupID);
            // The lower-case remark column still fills Remark.
            Assert.Equal("night", employee.Remark);
        }

        [Fact]
        public void ReadsByIdGiveTheRowOrAnEmptyEntity()
        {
            Execute("insert into T_HR_Employee (EmpID, EmpName) values (7, 'Li')");
            Execute("insert into T_HR_Group (GroupID, GroupName) values ('G1', 'Day')");
            // BeginTime is stored as text and must come back as a DateTime.
            Execute("insert into T_HR_Shift (ShiftID, ShiftName, BeginTime) values ('S1', 'Early', '2026-01-01 06:00:00')");

            // Each ById read takes its id as a string, even for the numeric EmpID.
            Assert.Equal("Li", EmployeeHelper.GetEmployeeById("7").EmpName);
            Assert.Equal("Day", EmployeeHelper.GetGroupById("G1").GroupName);
            Assert.Equal("Early", EmployeeHelper.GetShiftById("S1").ShiftName);
            Assert.Equal(new DateTime(2026, 1, 1, 6, 0, 0), EmployeeHelper.GetShiftListInfo().Single().BeginTime);
            Assert.Equal("G1", EmployeeHelper.GetGroupListInfo().Single().GroupID);

            // An id with no row gives an entity with default fields rather than null: EmpID 0 and
            // null names.
            Assert.Equal(0, EmployeeHelper.GetEmployeeById("8").EmpID);
            Assert.Null(EmployeeHelper.GetGroupById("G2").GroupName);
            Assert.Null(EmployeeHelper.GetShiftById("S2").ShiftName);
        }

        [Fact]
        public void ProductListCarriesSpeedAndVoltage()
        {
            // Speed and Volatage are text columns and stay strings on the entity.
            Execute("insert into T_BD_ProductInfo (ProductID, ProductName, Speed, Volatage, PartNum) values (101, 'CMP-100', '3000', '220', 'X1')");

            var product = EmployeeHelper.GetProductinfoListInfo().Single();

            Assert.Equal("3000", product.Speed);
            Assert.Equal("220", product.Volatage);
            Assert.Equal("X1", product.PartNum);
        }
    }
}
