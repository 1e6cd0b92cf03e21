// Stand-in for the host's PLC library (PLCManager): writes and reads go to the in-memory
// registers of the equipment (Zenrolor.Equips), by block or by a named key of the equipment
// settings. Every write is logged.
using System;
using System.Linq;
using ICSharpCode.Core;
using Zenrolor.Equips;

namespace PLCManager
{
    public enum ConreRegName
    {
        AS133
    }

    public class PlcData
    {
        private static readonly PlcData _instance = new PlcData();

        public static PlcData Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Writes to a block of the first equipment.
        /// </summary>
        public bool PlcWriteByBlock(int block, int start, object[] values)
        {
            BaseEquip equip = Factory.Instance.AllEquips.Values.FirstOrDefault();
            bool result = equip != null && equip.Write(block, start, values);
            Log("block " + block + "." + start, values, result);
            return result;
        }

        public bool PlcWriteByEquipKey(string key, object[] values)
        {
            return PlcWriteByEquipKey(key, 0, values);
        }

        /// <summary>
        /// Writes at start words past the key's address; an unknown key writes nothing.
        /// </summary>
        public bool PlcWriteByEquipKey(string key, int start, object[] values)
        {
            EquipKey address = Find(key);
            bool result = address != null && address.Equip.Write(address.Block, address.Start + start, values);
            Log("key " + key, values, result);
            return result;
        }

        public bool PlcRead(ConreRegName name, ref int[] values)
        {
            EquipKey address = Find(name.ToString());
            object[] words;
            if (address == null || !address.Equip.Read(address.Block.ToString(), address.Start, values.Length, out words))
                return false;
            for (int i = 0; i < values.Length; i++)
                values[i] = Convert.ToInt32(words[i]);
            return true;
        }

        internal static EquipKey Find(string key)
        {
            EquipKey address;
            return key != null && Factory.Instance.Keys.TryGetValue(key, out address) ? address : null;
        }

        private static void Log(string target, object[] values, bool result)
        {
            string text = values == null ? "" : string.Join(",", values);
            LoggingService.Debug("PLC write " + target + " = " + text + (result ? " ok" : " failed"));
        }

        /// <summary>
        /// The current word of a named key.
        /// </summary>
        public class DataKeyValue
        {
            private readonly string _key;

            public DataKeyValue(string key)
            {
                _key = key;
            }

            public Value LastValuebeforeMath
            {
                get
                {
                    EquipKey address = Find(_key);
                    object[] words;
                    if (address == null || !address.Equip.Read(address.Block.ToString(), address.Start, 1, out words))
                        return new Value(0);
                    return new Value(words[0]);
                }
            }

            public class Value
            {
                private readonly object _word;

                public Value(object word)
                {
                    _word = word;
                }

                public int ToInt()
                {
                    return Convert.ToInt32(_word);
                }
            }
        }
    }

    public class PlcOperation
    {
        /// <summary>
        /// Takes the key's word (0 when clear), sets the bit for value 1, clears it for 0, toggles
        /// it for 2, writes the word back to the key and returns it.
        /// </summary>
        public int writePLCbybit(string key, int bit, int value, bool clear)
        {
            int word = clear ? 0 : new PlcData.DataKeyValue(key).LastValuebeforeMath.ToInt();
            if (value == 1)
                word |= 1 << bit;
            else if (value == 0)
                word &= ~(1 << bit);
            else if (value == 2)
                word ^= 1 << bit;
            PlcData.Instance.PlcWriteByEquipKey(key, new object[] { word });
            return word;
        }
    }
}
