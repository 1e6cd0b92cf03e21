// Stand-in for the host's equipment library (Zenrolor.Equips): the PLCs are devices, so each
// equipment keeps its registers in memory. The equipment, their groups and the named keys come
// from the host's equipment settings file, a line each:
//   group <equipment> <group> <block> <start> <len>
//   key <name> <equipment> <block> <start>
using System;
using System.Collections.Generic;
using System.IO;

namespace Zenrolor.Equips
{
    public class EquipGroup
    {
        public string Block { get; set; }

        public int Start { get; set; }

        public int Len { get; set; }
    }

    public class BaseEquip
    {
        private readonly Dictionary<Tuple<int, int>, object> _words = new Dictionary<Tuple<int, int>, object>();

        public BaseEquip(string name)
        {
            Name = name;
            Group = new Dictionary<string, EquipGroup>();
        }

        public string Name { get; private set; }

        public Dictionary<string, EquipGroup> Group { get; private set; }

        /// <summary>
        /// Reads len words from the block named by its number; a word never written reads 0.
        /// </summary>
        public bool Read(string block, int start, int len, out object[] dataValue)
        {
            int blockNumber;
            dataValue = null;
            if (!int.TryParse(block, out blockNumber) || len < 0)
                return false;
            dataValue = new object[len];
            for (int i = 0; i < len; i++)
            {
                object word;
                dataValue[i] = _words.TryGetValue(Tuple.Create(blockNumber, start + i), out word) ? word : 0;
            }
            return true;
        }

        public bool Write(int block, int start, object[] dataValue)
        {
            if (dataValue == null)
                return false;
            for (int i = 0; i < dataValue.Length; i++)
                _words[Tuple.Create(block, start + i)] = dataValue[i];
            return true;
        }
    }

    /// <summary>
    /// A named address: a word of one equipment.
    /// </summary>
    public class EquipKey
    {
        public BaseEquip Equip { get; set; }

        public int Block { get; set; }

        public int Start { get; set; }
    }

    public class Factory
    {
        private static readonly Factory _instance = new Factory();

        public static Factory Instance
        {
            get { return _instance; }
        }

        private Factory()
        {
            AllEquips = new Dictionary<string, BaseEquip>();
            Keys = new Dictionary<string, EquipKey>();
        }

        public Dictionary<string, BaseEquip> AllEquips { get; private set; }

        public Dictionary<string, EquipKey> Keys { get; private set; }

        /// <summary>
        /// Loads the equipment settings file; every register starts at 0.
        /// </summary>
        public void Load(string path)
        {
            AllEquips.Clear();
            Keys.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 6 && f[0] == "group")
                    Equip(f[1]).Group[f[2]] = new EquipGroup { Block = f[3], Start = int.Parse(f[4]), Len = int.Parse(f[5]) };
                else if (f.Length == 5 && f[0] == "key")
                    Keys[f[1]] = new EquipKey { Equip = Equip(f[2]), Block = int.Parse(f[3]), Start = int.Parse(f[4]) };
            }
        }

        private BaseEquip Equip(string name)
        {
            if (!AllEquips.ContainsKey(name))
                AllEquips[name] = new BaseEquip(name);
            return AllEquips[name];
        }
    }
}
