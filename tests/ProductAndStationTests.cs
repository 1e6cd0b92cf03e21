/*
 * Checks the product and substation helpers against rows seeded into T_BD_ProductInfo. The
 * constructor inserts two products before every test: 102 with all its columns and 101 with only a
 * name. The last test removes the connection string to show which helpers throw and which fall
 * back to an empty result.
 */
using System;
using System.Linq;
using Xunit;
using Zenrolor.Action.Compressor.Entity;
using Zenrolor.Action.Compressor.Product;
using Zenrolor.Action.Compressor.SubStation;
using Zenrolor.Basic;

namespace Zenrolor.Action.Compressor.Tests
{
    public class ProductAndStationTests : HostTest
    {
        public ProductAndStationTests()
        {
            Execute("insert into T_BD_ProductInfo (ProductID, ProductName, ProductType, Speed, Volatage) values (102, 'CMP-200', 'T2', '3600', '380')");
            // Product 101 is inserted after 102 and leaves ProductType and the other columns
            // empty; the type lookups below rely on that.
            Execute("insert into T_BD_ProductInfo (ProductID, ProductName) values (101, 'CMP-100')");
        }

        [Fact]
        public void ProductHelperListsAndReadsProducts()
        {
            // index_id is numbered 1, 2 in result order, independent of the product IDs.
            Assert.Equal(new object[] { 1L, 2L }, ProductHelper.getProduct().Rows.Cast<System.Data.DataRow>().Select(row => row["index_id"]));
            // CMP-100 comes first even though it was inserted second.
            Assert.Equal(new[] { "CMP-100", "CMP-200" }, ProductHelper.getProductList().Select(product => product.ProductName));

            var read = ProductHelper.GetProductinfoById("102");
            Assert.Equal("T2", read.ProductType);
            Assert.Equal("3600", read.Speed);
            Assert.Equal("380", read.Volatage);
            // An unknown ID returns an object with ProductID 0 rather than null.
            Assert.Equal(0, ProductHelper.GetProductinfoById("999").ProductID);
        }

        [Fact]
        public void StationsAndProductTypes()
        {
            Execute("insert into T_BD_SubStation (StationID, StationName, PLCName) values (1, 'S1', 'A1')");
            Execute("insert into T_BD_SubStation (StationID, StationName, PLCName) values (2, 'S2', 'B4')");

            // Only S1, whose PLCName is A1, comes back for line "A"; S2 with B4 is left out.
            Assert.Equal(new[] { "S1" }, SubStationHelper.GetSubstationList("A").Select(station => station.StationName));
            Assert.Equal("T2", SubStationHelper.GetProductTypeInfoByProductID("102"));
            // An empty type and an unknown product both give "" rather than null.
            Assert.Equal("", SubStationHelper.GetProductTypeInfoByProductID("101"));
            Assert.Equal("", SubStationHelper.GetProductTypeInfoByProductID("999"));
        }

        [Fact]
        public void ChangeRecordIsInsertedReadAndUpdated()
        {
            // With no record yet, the lookup returns an object whose ProductId is null.
            Assert.Null(SubStationHelper.GetProductChangeInfoList("A").ProductId);

            SubStationHelper.InsertProductChangeInfo(new TRpProductchangeinfo { ProductId = 101, LineName = "A", Operator = "1" });
            TRpProductchangeinfo record = SubStationHelper.GetProductChangeInfoList("A");
            Assert.Equal(101, record.ProductId);
            Assert.Equal("1", record.Operator);

            record.ProductId = 102;
            Assert.True(SubStationHelper.UpdateBaseT_RP_ProductChangeInfo(record));
            Assert.Equal(102, SubStationHelper.GetProductChangeInfoList("A").ProductId);
        }

        [Fact]
        public void MissingConnectionThrowsTheConnectError()
        {
            // Removing the TocContextFactory entry leaves the helpers without a connection string
            // for the rest of this test.
            DataSourceFactory.Instance.ConnectionStrings.Remove(DataSourceFactory.MCDbType.TocContextFactory);

            var error = Assert.Throws<Exception>(() => SubStationHelper.GetSubstationList("A"));
            Assert.Equal(LanguageHelper.DataBaseConnectError, error.Message);
            // Unlike the station list, the type lookup swallows the failure and returns "".
            Assert.Equal("", SubStationHelper.GetProductTypeInfoByProductID("102"));
        }
    }
}
