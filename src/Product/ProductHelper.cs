/*
 * Reads product master data from T_BD_ProductInfo through the TocContextFactory connection.
 * getProduct returns the whole table with an added row number, and getProductList narrows that to
 * ID and name pairs. GetProductinfoById fetches one product and maps every column through
 * ConvertDataRowToBaseProductinfo. A missing DbHelper throws DataBaseConnectError out to the
 * caller, because nothing in this class catches it.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using Zenrolor.Action.Compressor.entity;
using System.Data;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;


namespace Zenrolor.Action.Compressor.Product
{
    public class ProductHelper
    {

        public static DataTable getProduct()
        {

            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
            if (helper == null)//TocContextFactory 数据连接对象为空时
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            // Clears any parameters the helper already holds before the parameterless statement
            // runs.
            helper.ClearParameter();
            helper.CommandType = CommandType.Text;
            // index_id numbers the rows 1, 2, 3 and so on in productID order. For example,
            // products 7, 3 and 9 get index_id 2, 1 and 3.
            string strTemp = "select row_number() over(order by productID) as index_id,* from dbo.T_BD_ProductInfo";

            helper.CommandText = strTemp;
            DataTable dt = helper.ToDataTable();
            return dt;
        }

        public static List<TBdProductinfo> getProductList()
        {
            // Only ProductID and ProductName are filled; the other fields of each TBdProductinfo
            // keep their defaults.
            DataTable dt = getProduct();
            List<TBdProductinfo> list = new List<TBdProductinfo>();
            foreach (DataRow dr in dt.Rows)
            {
                TBdProductinfo product = new TBdProductinfo
                {
                    ProductID = Convert.ToInt32(DataProcessor.RowValue(dr, "ProductID", string.Empty)),
                    ProductName = DataProcessor.RowValue(dr, "ProductName", string.Empty)
                };

                list.Add(product);
            }
            return list;
        }

        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="productID"></param>
        /// <returns></returns>
        public static TBdProductinfo GetProductinfoById(string productID)
        {
            // The method starts from an empty object, so a missing product returns an empty
            // TBdProductinfo rather than null.
            TBdProductinfo productInfo = new TBdProductinfo();
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.TocContextFactory);
            if (helper == null)//TocContextFactory 数据连接对象为空时
            {
                throw new Exception(LanguageHelper.DataBaseConnectError);
            }
            helper.CommandType = CommandType.Text;
            string cmdText = @"SELECT top 1 * FROM T_BD_ProductInfo WHERE productID = @productID";
            helper.CommandText = cmdText;
            // Clearing here, after CommandText is set but before AddParameter, leaves @productID
            // as the only parameter.
            helper.ClearParameter();
            helper.AddParameter("@productID", productID);
            DataTable data = helper.ToDataTable();
            if (data != null && data.Rows.Count > 0)
            {

                // TOP 1 already limits the result, so the loop with break just takes the first
                // row.
                foreach (DataRow dr in data.Rows)
                {
                    productInfo = ConvertDataRowToBaseProductinfo(dr);
                    break;
                }
            }
            return productInfo;
        }

        #region 将行记录转换 tocContext 的产品信息
        /// <summary>
        /// 将行记录转换 tocContext 的产品信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private static TBdProductinfo ConvertDataRowToBaseProductinfo(DataRow dr)
        {
            // A null row yields null. GetProductinfoById never passes one, because it converts
            // only rows taken from the table.
            if (dr != null)
            {
                TBdProductinfo _product = new TBdProductinfo();
                // Each RowValue call passes a default that matches the field's type: string.Empty
                // for text fields, and default(DateTime), that is DateTime.MinValue, for
                // UpdateTime.
                _product.Id = Convert.ToInt32(DataProcessor.RowValue(dr, "ID", string.Empty));
                _product.ProductID = Convert.ToInt32(DataProcessor.RowValue(dr, "ProductID", string.Empty));
                _product.ProductName = DataProcessor.RowValue(dr, "ProductName", string.Empty);
                _product.ProductCode = DataProcessor.RowValue(dr, "ProductCode", string.Empty);
                _product.ProductType = DataProcessor.RowValue(dr, "ProductType", string.Empty);

                _product.UserID = DataProcessor.RowValue(dr, "UserID", string.Empty);
                _product.UpdateTime = DataProcessor.RowValue(dr, "UpdateTime", default(DateTime));

                _product.ToolCarNo = DataProcessor.RowValue(dr, "ToolCarNo", string.Empty);
                _product.Supplier = DataProcessor.RowValue(dr, "Supplier", string.Empty);
                _product.PartNum = DataProcessor.RowValue(dr, "PartNum", string.Empty);
                _product.SoftVersion = DataProcessor.RowValue(dr, "SoftVersion", string.Empty);
                _product.Yieldly = DataProcessor.RowValue(dr, "Yieldly", string.Empty);
                _product.ReturnCount = DataProcessor.RowValue(dr, "ReturnCount", string.Empty);
                _product.Machine = DataProcessor.RowValue(dr, "Machine", string.Empty);
                _product.TurnTo = DataProcessor.RowValue(dr, "TurnTo", string.Empty);
                _product.Oil = DataProcessor.RowValue(dr, "Oil", string.Empty);
                _product.Freezing = DataProcessor.RowValue(dr, "Freezing", string.Empty);
                _product.Speed = DataProcessor.RowValue(dr, "Speed", string.Empty);
                _product.Volatage = DataProcessor.RowValue(dr, "Volatage", string.Empty);
                _product.Name = DataProcessor.RowValue(dr, "Name", string.Empty);
                _product.Template = DataProcessor.RowValue(dr, "Template", string.Empty);
                _product.PrintType = DataProcessor.RowValue(dr, "PrintType", string.Empty);
                return _product;
            }
            else
                return null;
        }
        #endregion

    }
}
