/*
 * Adapts one shared record parser to the Galdevia SM switch. The wrapper owns a private PBXEdit
 * instance and delegates to it for configuration, its panel, disposal and the parsing itself.
 * Incoming raw text is cut at CRLF, and the first line is glued to the front of each later
 * non-blank line before being handed over. InitialPBX must run before records arrive: it copies
 * ID, brand and model down, initialises the inner parser and subscribes once to its bill event.
 * Each bill the inner parser raises is stamped with this wrapper's brand, model and ID, then
 * re-raised to this wrapper's own subscribers.
 */
using System;
using System.Collections.Generic;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace PBXGaldeviaSM
{
    /// <summary>
    /// Wraps the shared parser and splits Galdevia SM records into lines before parsing.
    /// </summary>
    public class GaldeviaSM : IPBX, IDisposable
    {
        /// <summary>
        /// Inner parser created with the wrapper; every record, config and panel request goes
        /// through it.
        /// </summary>
        PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();

        public string Brand
        {
            get { return "Galdevia"; }
        }

        public List<string> Model
        {
            // Builds a new one-item list on each read, so callers may change it without affecting
            // later reads.
            get
            {
                List<string> l = new List<string>();
                l.Add("SM");
                return l;
            }
        }

        public int ID { get; set; }

        public string CurrentBrand
        {
            get;
            set;
        }

        public string CurrentModel
        {
            get;
            set;
        }

        private Action<string> SendToPBXEventDelegate;

        /// <summary>
        /// Both events use a lock-free compare-and-swap loop: the handler list is read, combined,
        /// and stored only if no other thread replaced it meanwhile, otherwise the loop retries.
        /// </summary>
        public event Action<string> SendToPBXEvent
        {
            add
            {
                Action<string> newEventHandler = null;
                Action<string> oldEventHandler = null;
                do
                {
                    oldEventHandler = this.SendToPBXEventDelegate;
                    newEventHandler = (Action<string>)Delegate.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<Action<string>>(ref this.SendToPBXEventDelegate, newEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                Action<string> newEventHandler = null;
                Action<string> oldEventHandler = null;
                do
                {
                    oldEventHandler = this.SendToPBXEventDelegate;
                    newEventHandler = (Action<string>)Delegate.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<Action<string>>(ref this.SendToPBXEventDelegate, newEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        private Action<StandardBill> GenerateStandardBillDelegate;

        public event Action<StandardBill> GenerateStandardBillEvent
        {
            add
            {
                Action<StandardBill> _newEventHandler = null;
                Action<StandardBill> _oldEventHandler = null;
                do
                {
                    _oldEventHandler = this.GenerateStandardBillDelegate;
                    _newEventHandler = (Action<StandardBill>)Delegate.Combine(_oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<Action<StandardBill>>(ref this.GenerateStandardBillDelegate, _newEventHandler, _oldEventHandler) != _oldEventHandler);
            }
            remove
            {
                Action<StandardBill> _newEventHandler = null;
                Action<StandardBill> _oldEventHandler = null;
                do
                {
                    _oldEventHandler = this.GenerateStandardBillDelegate;
                    _newEventHandler = (Action<StandardBill>)Delegate.Remove(_oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<Action<StandardBill>>(ref this.GenerateStandardBillDelegate, _newEventHandler, _oldEventHandler) != _oldEventHandler);
            }
        }

        /// <summary>
        /// 处理原始计费数据
        /// </summary>
        /// <param name="originRecord">原始话单</param>
        public void ProcessOriginRecord(string originRecord)
        {
            // A null record is swallowed. A line that fails is reported through Trace and the
            // record's remaining lines go on.
            try
            {
                if (originRecord.Length > 0)
                {
                    // Only CRLF ends a line; lone LF or CR characters stay inside a line.
                    string[] sBill = Regex.Split(originRecord, "\r\n", RegexOptions.IgnoreCase);
                    if (sBill.Length >= 1)
                    {
                        // The first line is never parsed by itself and is never replaced, so it
                        // acts as a shared prefix. For "H\r\nA\r\n\r\nB" the parser receives "HA"
                        // and then "HB". Text without any CRLF yields a single element, and
                        // nothing is parsed.
                        string sLast = sBill[0];
                        for (int i = 1; i < sBill.Length; i++)
                        {
                            // Blank or whitespace-only lines are skipped, so they produce no
                            // parser call and no trace entry.
                            if (sBill[i].Trim().Length > 0)
                            {
                                try
                                {
                                    // Each line is wrapped in its own try, so one bad line does
                                    // not stop the lines after it.
                                    pbxCommon.ProcessOriginRecord(sLast + sBill[i]);
                                }
                                catch (Exception ex)
                                {
                                    System.Diagnostics.Trace.TraceError("{0}{1}{2}", ex, Environment.NewLine, sLast + sBill[i]);
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        public System.Windows.Forms.Panel CurrentPanel
        {
            get { return this.pbxCommon.CurrentPanel; }
        }

        /// <summary>
        /// 获取配置，用于修改话单类型时显示在修改界面
        /// </summary>
        /// <returns></returns>
        public string[] GetConfig()
        {
            return this.pbxCommon.GetConfig();
        }

        public void Dispose()
        {
            ((IDisposable)this.pbxCommon).Dispose();
        }

        /// <summary>
        /// 给pbx类设置初始化参数
        /// </summary>
        /// <param name="para"></param>
        /// <param name="CommonPbxParam"></param>
        /// <returns></returns>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            this.pbxCommon.InitialPBX(para, CommonPbxParam);
            // Guards against subscribing again when InitialPBX runs more than once, which would
            // otherwise forward every bill twice.
            if (this.bindCount == 0)
            {
                this.pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                this.bindCount++;
            }
            // Returns 0 whatever the inner initialisation produced.
            return 0;
        }

        /// <summary>
        /// 产生标准话单事件
        /// </summary>
        /// <param name="obj"></param>
        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber the bill is dropped and left unstamped.
            if (this.GenerateStandardBillDelegate != null)
            {
                // Overwrites whatever the inner parser set, so bills carry this wrapper's identity
                // rather than the inner instance's.
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;
                this.GenerateStandardBillDelegate(obj);
            }
        }

        /// <summary>
        /// Counts subscriptions to the inner bill event; only the values 0 and 1 are reached here.
        /// </summary>
        private int bindCount = 0;

        /// <summary>
        /// 把秒转换成时间
        /// </summary>
        /// <param name="Second">秒</param>
        /// <returns></returns>
        private string GetTime(int Second)
        {
            // Each part is padded to two digits when below 10. For 3725 seconds: 3725 / 3600 = 1
            // gives "01", the remainder 125 / 60 = 2 gives "02", and 125 % 60 = 5 gives "05", so
            // the result is "01:02:05". Hours of 100 or more print with three digits.
            string hour = (Second / 3600) >= 10 ? (Second / 3600).ToString() : "0" + (Second / 3600).ToString();
            Second = Second % 3600;
            string minute = (Second / 60) >= 10 ? (Second / 60).ToString() : "0" + (Second / 60).ToString();
            string second = (Second % 60) >= 10 ? (Second % 60).ToString() : "0" + (Second % 60).ToString();
            return hour + ":" + minute + ":" + second;
        }
    }
}
