/*
 * Lazily created single instance that reads PLC data by equipment name. Construction fills its
 * DataKeyValue properties by reflection, and PlcRead finds the equipment in
 * Factory.Instance.AllEquips and forwards the read to it.
 */
using System;
using System.Reflection;
using static PLCManager.PlcData;
using Zenrolor.Equips;
using Zenrolor.Action.Base;

namespace Zenrolor.Action.Compressor.Sys
{
    /// <summary>
    /// 基础plc数据访问接口
    /// </summary>
    public class BasePlcHelper
    {
        private static BasePlcHelper _this;
        public static BasePlcHelper Instance {
            get {
                if(_this == null)
                    _this = new BasePlcHelper();
                return _this;
            }
        }

        private BasePlcHelper() {
            // Each public property of type DataKeyValue gets a new DataKeyValue built from the
            // property's own name, so declaring such a property is enough to set it up.
            foreach (PropertyInfo p in this.GetType().GetProperties())
            {
                if (p.PropertyType == typeof(DataKeyValue))
                {
                    DataKeyValue data = new DataKeyValue(p.Name);
                    p.SetValue(this, data, null);
                }
            }

        }

        /// <summary>   
        /// Plc读
        /// </summary>
        /// <param name="equipName">PLC名称</param>
        /// <param name="block">数据块</param>
        /// <param name="start">起始点</param>
        /// <param name="len">长度</param>
        /// <param name="dataValue">返回值</param>
        /// <returns></returns>
        public bool PlcRead(string equipName, string block, int start, int len, out object[] dataValue)
        {
            bool result = false;
            dataValue = null;
            // The first equipment whose Name matches exactly handles the read; with no match the
            // method returns false and dataValue stays null.
            foreach (BaseEquip equip in Factory.Instance.AllEquips.Values)
            {
                if (equip.Name == equipName)
                {
                    result = equip.Read(block, start, len, out dataValue);
                    return result;
                }
            }
            return false;


        }
    }
}
