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
            Assert.Equal("night", employee.Remark);
        }
    }
}
