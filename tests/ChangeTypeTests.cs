/*
 * Opens the change-type page with three products and two stations in the database. It checks which
 * lines and products the page offers, what a change writes to each station's equipment, and the
 * one change record kept per line. It also covers the cases where the page refuses, or stops part
 * way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zenrolor.Action.Compressor.Tests
{
    public class ChangeTypeTests : HostTest
    {
        private readonly ComboBox _line;
        private readonly ComboBox _product;

        public ChangeTypeTests()
        {
            Execute("insert into T_BD_ProductInfo (ProductID, ProductName, ProductType) values (101, 'CMP-100', 'T1')");
            Execute("insert into T_BD_ProductInfo (ProductID, ProductName, ProductType) values (102, 'CMP-200', 'T2')");
            // Product 103 has no product type and serves the refusal case.
            Execute("insert into T_BD_ProductInfo (ProductID, ProductName) values (103, 'CMP-300')");
            Execute("insert into T_BD_SubStation (StationID, StationName, PLCName) values (1, 'S1', 'A1')");
            Execute("insert into T_BD_SubStation (StationID, StationName, PLCName) values (2, 'S2', 'A4')");
            // The page sits behind a sign-in dialog; answering OK here is what makes its combo
            // boxes exist.
            WithDialogs(() => Click("btnChangeType"), Press("OK"));
            _line = Find<ComboBox>("MCCombobox1");
            _product = Find<ComboBox>("MCCombobox2");
        }

        [Fact]
        public void InitChangeTypeFormActionFillsTheLinesAndProducts()
        {
            Assert.Equal(new[] { "A", "B", "C" }, _line.Items.Cast<string>());
            Assert.Equal(3, _product.Items.Count);
            Assert.Equal("CMP-100", _product.Text);
            // The selected value is the product id as text, not a number.
            Assert.Equal("101", _product.SelectedValue);
        }

        [Fact]
        public void ChangeTypeWritesEachStationAndKeepsOneChangeRecord()
        {
            Click("btnChange");

            // CMP-100's type lands on each station's equipment: block 1 word 4 on A1, and block 4
            // word 1 on A4.
            Assert.Equal("T1", Word("A1", 1, 4));
            Assert.Equal("T1", Word("A4", 4, 1));
            Assert.Equal(101L, Scalar("select ProductId from T_RP_ProductChangeInfo where LineName = 'A'"));

            _product.SelectedIndex = 1;
            Click("btnChange");

            Assert.Equal("T2", Word("A1", 1, 4));
            // A second change on the same line updates its record in place, so there is still one
            // row, now holding 102.
            Assert.Equal(1L, Scalar("select count(*) from T_RP_ProductChangeInfo"));
            Assert.Equal(102L, Scalar("select ProductId from T_RP_ProductChangeInfo"));
        }

        [Fact]
        public void ChangeTypeWithoutStationOrProductTypeSaysSoAndWritesNothing()
        {
            // Line B has no stations, and index 2 is CMP-300, which has no type; each refuses with
            // its own message and leaves both the word and the record table untouched.
            _line.SelectedIndex = 1;
            var seen = WithDialogs(() => Click("btnChange"), Press("OK"));
            Assert.Equal(new[] { "未查询到该产线工位信息!" }, seen);

            _line.SelectedIndex = 0;
            _product.SelectedIndex = 2;
            seen = WithDialogs(() => Click("btnChange"), Press("OK"));
            Assert.Equal(new[] { "未查询到该机种对应的机型信息!" }, seen);

            Assert.Equal(0, Word("A1", 1, 4));
            Assert.Equal(0L, Scalar("select count(*) from T_RP_ProductChangeInfo"));
        }

        [Fact]
        public void ChangeTypeStopsAtAStationWithoutItsControllerAndRecordsNoChange()
        {
            // A third station whose PLC name is A9; the failure message names that station, and no
            // change record is kept.
            Execute("insert into T_BD_SubStation (StationID, StationName, PLCName) values (3, 'S3', 'A9')");

            var seen = WithDialogs(() => Click("btnChange"), Press("OK"));

            Assert.Equal(new[] { "S3工位换型失败!" }, seen);
            Assert.Equal(0L, Scalar("select count(*) from T_RP_ProductChangeInfo"));
        }
    }
}
