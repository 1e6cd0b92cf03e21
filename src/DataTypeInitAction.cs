/*
 * Prepares the product-change window: the line box gets a fixed list of line names, and the
 * product box gets every product from ProductHelper as name/ID pairs. Item is the pair type bound
 * to that box, with Name shown to the user and Value read back as SelectedValue by ChangeType.
 */
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor.Product;
using Zenrolor.Action.Compressor.entity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    public class Item
    {
        // 构造函数
        public Item(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        // 只读属性
        public string Name
        {
            get;
            private set;
        }

        // 只读属性
        public string Value
        {
            get;
            private set;
        }
    } 

    public class InitChangeTypeFormAction : BaseAction, IAction
    {
        private string[] DataTypeArray = { "A", "B", "C" };
        private List<Item> DataType1 = new List<Item>();
        private string[] ProductDataTypeArray;

        /// <summary>
        ///  初始化换型窗口
        /// </summary>
        /// <param name="runtime"></param>
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);

            //产线信息
            ComboBox _frmLineNameComboBox = this.GetControlById("MCCombobox1") as ComboBox;
            //机型
            ComboBox _frmProductName = this.GetControlById("MCCombobox2") as ComboBox;
            // A plain string list with no ValueMember, so the box's SelectedValue is the chosen
            // string itself.
            List<string> list = new List<string>(DataTypeArray); //简单实现
            _frmLineNameComboBox.DataSource = list;

            List<TBdProductinfo> productlist = ProductHelper.getProductList();
            ProductDataTypeArray = new string[productlist.Count];
            foreach (var item in productlist)
            {
                // ProductID is stored as text, so ChangeType parses it back with int.Parse.
                DataType1.Add(new Item(item.ProductName,item.ProductID.ToString()));
            }

            _frmProductName.DataSource = DataType1;
            // ValueMember and DisplayMember name Item's properties by string, so renaming those
            // properties breaks the binding at run time, not at compile time.
            _frmProductName.ValueMember = "Value";
            _frmProductName.DisplayMember = "Name";
        }
    }
}
