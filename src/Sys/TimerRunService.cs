/*
 * Samples one PLC, the equipment named "A1", once a minute and records what it reads. A lazily
 * created single instance owns a System.Timers.Timer. Start creates and starts the timer only if
 * none exists, and Stop disposes it and clears the field so Start can run again. Each tick reads
 * the "QtyCount" block to write an OEE row and one item of block "B1" to write a device-state row,
 * both through SubStationHelper. Before each read, FindPLC stores the found equipment in the
 * shared _equip field.
 */
using System;
using System.Timers;
using Zenrolor.Equips;
using ICSharpCode.Core;
using System.Collections;
using Zenrolor.Action.Compressor.SubStation;

namespace Zenrolor.Action.Compressor.Sys
{
    public class TimerRunService
    {
        #region 单例
        private static TimerRunService _instance;
        #endregion
        #region Field
        private BaseEquip _equip;
        private System.Timers.Timer _timer = null;
        private int _cnt = 0;
        private SubStationHelper subStationHelper = new SubStationHelper();
        #endregion
        #region Consructor
        private TimerRunService() { }
        #endregion

        #region Properties
        public static TimerRunService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TimerRunService();
                }
                return _instance;
            }
        }
        #endregion

        #region 启动停止定时器
        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            if (_timer == null)
            {
                _timer = new Timer();
                // The interval is 60000 ms, or one minute. No SynchronizingObject is set, so
                // Elapsed is raised on a thread-pool thread rather than the UI thread.
                _timer.Interval = 60000.0;  //读取第一个设备OEE信息，工单1min产量
                _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                _timer.Start();
                LoggingService.Debug("》》》定时器任务已启动！");
            }
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
                LoggingService.Debug("》》》定时器任务已停止！");
            }
        }
        #endregion

        #region 启动停止定时器事件
        protected void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (string.Empty)
            {
                // The OEE read runs before the state read. Each has its own try, so a failure in
                // one does not stop the other.
                ReadDeviceOeeData();    //A1设备工单清点数，完成数
                ReadDevcieState();

            }
        }
        #endregion

        #region 读取设备信状态
        public void ReadDeviceOeeData()
        {
            try
            {
                // If no equipment is named "A1", _equip keeps its previous value. On the first
                // call it is null, the Read throws, and the catch below logs it.
                FindPLC("A1");
                object[] obj;
                _equip.Read(_equip.Group["QtyCount"].Block,
                    _equip.Group["QtyCount"].Start,
                    _equip.Group["QtyCount"].Len, out obj);

                // obj[2] and obj[0] are two items of the "QtyCount" block. Convert.ToInt16 throws
                // OverflowException above 32767, and the catch logs it and drops that tick's data.
                int caprandNum = Convert.ToInt16(obj[2]);
                int finishNum = Convert.ToInt16(obj[0]);
                if (caprandNum != 0)
                { //只有当工单有数量才写入OEE信息

                    // CompleteCount is the sum of the two values, and QtyCount is obj[0] alone.
                    // For example, obj[2] = 5 and obj[0] = 3 write 8 and 3.
                    subStationHelper.InsertDeviceOeeInfo("A1", caprandNum + finishNum, finishNum);
                }

            }
            catch (Exception ex)
            {
                LoggingService.Error("读取设备OEE数据失败：" + ex.ToString());
            }
        }
        #endregion

        #region 3.设备状态（上线）
        private void ReadDevcieState()
        {
            try
            {
                FindPLC("A1");
                object[] obj;
                _equip.Read(_equip.Group["B1"].Block,
                    _equip.Group["B1"].Start,
                    1, out obj);

                // Only one item of block "B1" is read. Bit 5 of it, 0 or 1, becomes the state text
                // "0" or "1" for line "A".
                ArrayList al = ConvertToBit(obj, 0);
                string strDevicestate = al[5].ToString();

                // A state row is written on every tick, whatever the value.
                subStationHelper.InsertDeviceStateInfo("A1", strDevicestate, "A");

            }
            catch (Exception ex)
            {
                LoggingService.Error("读取设备状态失败：" + ex.ToString());
            }
        }
        #endregion

        #region 字转16位数组表示16位二进制  二进制字符转码
        /// <summary>
        /// 字转16位数组表示16位二进制
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="index">关键词的位置</param>
        /// <returns></returns>
        public ArrayList ConvertToBit(object[] obj, int index)
        {
            ArrayList al = new ArrayList();
            // Bits are listed from the least significant up. For example, 33 (binary 100001) gives
            // 1 at indexes 0 and 5 and 0 elsewhere, and -1 gives sixteen 1s. Values outside the
            // Int16 range throw OverflowException.
            int nActive = Convert.ToInt16(obj[index]);
            for (int i = 0; i < 16; i++)
            {
                int active = nActive & 0x01;
                al.Add(active);
                nActive = nActive >> 1;
            }
            return al;
        }
        #endregion


        #region 寻找PLC数据库配置对象
        /// <summary>
        /// 寻找PLC数据库配置对象
        /// </summary>
        public void FindPLC(string plcname)
        {
            // The first equipment whose Name exactly equals plcname wins; later ones with the same
            // name are ignored.
            foreach (BaseEquip equip in Factory.Instance.AllEquips.Values)
            {
                if (equip.Name == plcname)
                {
                    _equip = equip;
                    break;
                }
            }

        }
        #endregion

        public void SocketReConnect()
        {
        }

        public void ReceiveMsgProcess()
        {
          

        }
    }
}
