/*
 * Switches a production line to another product type in one step. It reads the line and product
 * chosen in two combo boxes, looks up the line's stations and the product's type code, and writes
 * that code to each station's controller. It then records the change for the line. Run drives the
 * sequence and calls FindPLC once per station; FindPLC leaves its match in the _equip field, which
 * the next line of Run reads at once, so those two calls must stay in that order. Any exception in
 * the lookup, write or record steps is logged and shown in a warning box.
 */
using ICSharpCode.Core;
using Zenrolor.Action.Base;
using Zenrolor.Action.Compressor.Entity;
using Zenrolor.Action.Compressor.SubStation;
using Zenrolor.Action.Compressor.entity;
using Zenrolor.Compressor.Unity;
using Zenrolor.Controls.Base;
using Zenrolor.Equips;
using PLCManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    public class ChangeType : BaseAction, IAction
    {
        private IBaseControl _lineName = null;
        private IBaseControl _productName = null;
        private string ProductType = "ProductType";
        /// <summary>
        /// Holds the equipment found by the last FindPLC call; it is only meaningful right after
        /// that call.
        /// </summary>
        private BaseEquip _equip;

        /// <summary>
        /// 寻找连接对象
        /// </summary>
        /// <param name="plcname"></param>
        public void FindPLC(string plcname)
        {
            // 激活一个连接
            // No equipment of that name leaves _equip null, not the previous station's one.
            _equip = null;
            // Takes the first equipment whose Name matches exactly; the string comparison is
            // case-sensitive.
            foreach (var item in Factory.Instance.AllEquips.Values)
            {
                if (item.Name == plcname)
                {
                    _equip = item;

                    break;
                }
            }
        }

        /// <summary>
        /// 一键换型
        /// </summary>
        /// <param name="runtime"></param>
        public void Run(RuntimeParameter runtime)
        {
            base.RunIni(runtime);

            LoggingService.Debug("开始更换机型..");

            ComboBox _frmLineNameComboBox = this.GetControlById("MCCombobox1") as ComboBox;
            ComboBox _frmProductName = this.GetControlById("MCCombobox2") as ComboBox;

            // With the boxes bound as InitChangeTypeFormAction binds them, the line box yields the
            // chosen line string itself. The product box yields Item.Value, the product ID as
            // text, e.g. "12".
            string lineName = _frmLineNameComboBox.SelectedValue.ToString();
            string productid = _frmProductName.SelectedValue.ToString();

            try
            {
                //1.根据产线名称查询产线下面的工位信息
                List<TBdSubstation> list = SubStationHelper.GetSubstationList(lineName);

                // With no stations for the line, nothing is written to any controller and no
                // change is recorded.
                if (list == null || list.Count == 0)
                {
                    LoggingService.ErrorFormatted("未查询到{0}产线工位信息..", lineName);
                    MessageBox.Show("未查询到该产线工位信息!", Zenrolor.Basic.LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string productType = SubStationHelper.GetProductTypeInfoByProductID(productid);

                // A product ID with no type code also stops before any controller write.
                if (string.IsNullOrEmpty(productType))
                {
                    LoggingService.ErrorFormatted("未查询到机种编号{0}对应的机型信息..", productid);
                    MessageBox.Show("未查询到该机种对应的机型信息!", Zenrolor.Basic.LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The same one-element array is passed to every station's write.
                object[] param = new object[] { productType };
                //2.把机型写入PLC
                foreach (TBdSubstation station in list)
                {
                    this.FindPLC(station.PLCName);
                    // The address comes from the equipment's ProductType group entry: Block is
                    // parsed from text to int (e.g. "10" → 10) and Start is the offset. With no
                    // equipment, && short-circuits to false without touching Group.
                    bool ismodel = _equip != null && _equip.Write(int.Parse(_equip.Group[ProductType].Block),_equip.Group[ProductType].Start,param);

                    // A station without its controller, or a failed write, is logged and reported,
                    // and the run stops before the change is recorded.
                    if (ismodel)
                    {
                        LoggingService.DebugFormatted("{0}工位换型成功!", station.StationName);
                    }
                    else
                    {
                        LoggingService.ErrorFormatted("{0}工位换型失败..", station.StationName);
                        MessageBox.Show(station.StationName + "工位换型失败!", Zenrolor.Basic.LanguageHelper.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                //3.写入二级库，更新换型关系
                TRpProductchangeinfo productchangeInfo = SubStationHelper.GetProductChangeInfoList(lineName);

                // An existing record that has a ProductId is updated in place, with begin and end
                // time both set to now.
                if (productchangeInfo != null && productchangeInfo.ProductId.HasValue)
                {
                    //存在换型信息，则更新
                    productchangeInfo.ProductId = int.Parse(productid);
                    productchangeInfo.LineName = lineName;
                    productchangeInfo.BeginTime = DateTime.Now;
                    productchangeInfo.EndTime = DateTime.Now;

                    if(SubStationHelper.UpdateBaseT_RP_ProductChangeInfo(productchangeInfo)) {
                        LoggingService.Error("一键换型记录更新成功!");
                    }
                    else {
                        LoggingService.Error("一键换型记录更新失败!");
                    }
                }
                else
                {
                    // A record without a ProductId, or no record at all, goes down the insert
                    // path; a returned record is reused rather than replaced.
                    if (productchangeInfo == null)
                    {
                        productchangeInfo = new TRpProductchangeinfo();
                    }
                    // int.Parse throws here for a non-numeric ID after all stations were already
                    // written; the catch below reports it.
                    productchangeInfo.ProductId = int.Parse(productid);
                    productchangeInfo.LineName = lineName;
                    productchangeInfo.InsertTime = DateTime.Now;
                    productchangeInfo.Operator = "1";
                    productchangeInfo.BeginTime = DateTime.Now;
                    productchangeInfo.EndTime = DateTime.Now;
                    productchangeInfo.PersonInCharge = "管理员";

                    //不存在，则插入换型记录
                    SubStationHelper.InsertProductChangeInfo(productchangeInfo);
                }
            }
            catch (Exception Ex)
            {
                LoggingService.Error("一键换型失败：" + Ex.Message, Ex);
                MessageBox.Show(Ex.Message, Zenrolor.Basic.LanguageHelper.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
