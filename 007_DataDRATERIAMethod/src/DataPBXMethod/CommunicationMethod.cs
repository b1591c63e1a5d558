/*
 * Wraps a database-backed ICommunication module in which only StartReceiveBill acts, by raising
 * PBXConnectEvent with a fixed message. A parameter array stored by InitialCommunication or
 * InitialParamArray feeds a config form built on the first read of CurrentPanel, and
 * GetCurrentConfig reads values back from that form.
 */
using System;
using CommunicationInterface;
using System.Windows.Forms;

namespace DataPBXMethod
{
    public class CommunicationMethod : ICommunication
    {
        public event Action<string> PBXDisconnectEvent;

        public event Action<string> PBXConnectEvent;

        public event Action<string> GetOriginBillRecordEvent;

        /// <summary>
        /// Starts as six empty slots until an init method replaces the whole array reference.
        /// </summary>
        private string[] paramArray = new String[6];

        public string Name
        {
            get
            {
                return "数据库";
            }
        }

        public string DLLName
        {
            get
            {
                return "DataPBXMethod";
            }
        }

        private FormConfig form;
        /// <summary>
        /// The form is built only on first access, so arrays assigned afterwards do not reach it.
        /// </summary>
        public Panel CurrentPanel
        {
            get
            {
                if (form == null)
                {
                    form = new FormConfig(paramArray);
                }
                return form.pnl;
            }
        }

        private bool isRunning;
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }

        public int InitialCommunication(string[] paramArray)
        {
            this.paramArray = paramArray;

            return 0;
        }

        public int StartReceiveBill()
        {
            PBXConnectEvent("数据库检测正常 启动成功");
            return 0;
        }

        public void StopReceiveBill()
        {

        }

        public void SendToPBX(string send)
        {

        }

        /// <summary>
        /// Depends on the form created by CurrentPanel, so that property must be read before this
        /// call.
        /// </summary>
        public string[] GetCurrentConfig()
        {
            return form.GetCurrentConfig();
        }

        /// <summary>
        /// Same effect as InitialCommunication: the caller's array reference is stored, not copied.
        /// </summary>
        public int InitialParamArray(string[] paramArray)
        {
            this.paramArray = paramArray;
            return 0;
        }

        public int DisposeCommunication()
        {
            return 0;
        }

        public int StartReceiveBill_Skip(string strSkip)
        {
            return 0;
        }
    }
}
