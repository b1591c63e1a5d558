/*
 * Wraps a native PBX library through P/Invoke and turns the call records it reports into text
 * lines. Init passes the connection settings to the library and keeps a copy of them. StartReceive
 * checks that an event can be fetched, re-running Init with the stored settings while the object
 * is marked closed, and then starts a background thread running Receive. Receive polls for events,
 * tracks connect and interrupt events in a static flag, and raises each call-detail record as one
 * comma-separated line. Close stops the loop, marks the object closed, and queries extension
 * status into unmanaged buffers sized for six entries.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace MyPBXServer
{
    public class MyPBXBase
    {
        /// <summary>
        /// Raised with the caught exception by Init, by a failed thread start in StartReceive, and
        /// by Receive except for two socket-abort messages it filters out.
        /// </summary>
        public event ExceptionDelegate exceptionEvent;
        /// <summary>
        /// Receives one line per EVENT_CDR whose data pointer is non-null: twelve fields, each
        /// followed by a comma, so the line ends with a trailing comma.
        /// </summary>
        public event ReceiveDelegate ReceiveEvent;
        /// <summary>
        /// ConnectEvent fires once StartReceive has started the thread, not when the library
        /// reports EVENT_PBX_CONNECT_SUCCESS; DisconnectEvent carries the failure text with the
        /// server IP and port.
        /// </summary>
        public event ReceiveDelegate ConnectEvent;
        public event ReceiveDelegate DisconnectEvent;
        /// <summary>
        /// Init saves these four settings so that StartReceive can call Init again with them after
        /// Close.
        /// </summary>
        private int intPort;
        private string strServerIp;
        private string strUser;
        private string strPass;
        /// <summary>
        /// Mirrors isStart, which StartReceive sets before launching the thread and Close clears;
        /// it does not reflect nPbxConnOK.
        /// </summary>
        public bool Connecting
        {
            get { return isStart; }
        }
        public bool IsAutoConnect
        {
            get { return isAutoConnect; }
            set { isAutoConnect = value; }
        }
        private bool isStart = false;
        private bool isAutoConnect = true;
        /// <summary>
        /// Starts true, so the first StartReceive calls Init itself, using default field values
        /// unless Init has already run.
        /// </summary>
        private bool isClosed = true;

        /// <summary>
        /// Only this entry point is declared Cdecl; each calling convention must match how the
        /// native function is exported or the stack is unbalanced.
        /// </summary>
        [DllImportAttribute("pbxapi.dll", EntryPoint = "PbxApi_Init", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int PbxApi_Init(ref AmiConfig pAmicfg);

        /// <summary>
        /// Receive and StartReceive treat IntPtr.Zero as "no event"; any other value is read as an
        /// EventData.
        /// </summary>
        [DllImportAttribute("pbxapi.dll", EntryPoint = "PbxApi_GetPbxEvent", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr PbxApi_GetPbxEvent();

        [DllImportAttribute("pbxapi.dll", EntryPoint = "PbxApi_FreePbxEvent", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int PbxApi_FreePbxEvent(ref IntPtr pEventData);

        /// <summary>
        /// Close passes a buffer whose first slot holds a list pointer and reads that slot back
        /// afterwards; pCount receives the entry count.
        /// </summary>
        [DllImportAttribute("pbxapi.dll", EntryPoint = "PbxApi_GetExtensionsStatus", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern int PbxApi_GetExtensionsStatus(IntPtr pExts, ref int pCount);

        [DllImportAttribute("pbxapi.dll", EntryPoint = "PbxApi_Free", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern int PbxApi_Free(ref IntPtr p);
        /// <summary>
        /// Returns 0 whenever the native call does not throw, because its int result is not
        /// examined; an exception, for example a missing DLL or entry point, raises exceptionEvent
        /// and returns -1.
        /// </summary>
        public int Init(int m_nPort, string m_sServerIp, string m_sUser, string m_sPass)
        {
            try
            {
                AmiConfig pAmicfg = new AmiConfig();
                pAmicfg.m_nPort = m_nPort;
                // ByValTStr copies the strings into fixed in-struct buffers (16, 16 and 64 chars),
                // so longer values are cut to fit.
                pAmicfg.m_sServerIp = m_sServerIp;
                pAmicfg.m_sUser = m_sUser;
                pAmicfg.m_sPass = m_sPass;

                intPort = m_nPort;
                strServerIp = m_sServerIp;
                strUser = m_sUser;
                strPass = m_sPass;

                PbxApi_Init(ref pAmicfg);
                // Cleared only after the native call succeeds, so a throwing Init leaves the
                // object marked closed and the next StartReceive retries it.
                isClosed = false;

                return 0;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }

                return -1;
            }
        }
        /// <summary>
        /// Returns 0 once the receive thread is running, -1 on init failure, on an empty probe
        /// event, or if starting the thread throws.
        /// </summary>
        public int StartReceive()
        {

            IntPtr hEvent = IntPtr.Zero;
            // This probe is fetched before any re-init and is only compared with IntPtr.Zero; its
            // contents are not read here.
            hEvent = PbxApi_GetPbxEvent();
            if (isClosed)
            {
                if (Init(intPort, strServerIp, strUser, strPass) != 0)
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("MyPBX初始化失败，IP地址:" + strServerIp + "端口号:" + intPort);
                    }
                    return -1;
                }
                // Because the probe was taken before Init ran, a null probe fails here even when
                // this Init call has just succeeded.
                if (hEvent == IntPtr.Zero)
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("MyPBX初始化失败，IP地址:" + strServerIp + "端口号:" + intPort);
                    }
                    return -1;
                }
            }
            else
            {
                if (hEvent == IntPtr.Zero)
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("MyPBX初始化失败，IP地址:" + strServerIp + "端口号:" + intPort);
                    }
                    return -1;
                }
            }
            try
            {
                // Set before Start so that Receive's while test sees true on its first pass;
                // setting it afterwards could let the loop exit at once.
                isStart = true;
                Thread thread = new Thread(new ThreadStart(() => Receive()));
                thread.Name = "MyPBX Receive Thread";
                // A background thread does not keep the process alive on shutdown.
                thread.IsBackground = true;
                thread.Start();
                if (ConnectEvent != null)
                {
                    ConnectEvent("MyPBX连接成功，IP地址:" + strServerIp + "端口号:" + intPort);
                }
                return 0;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
                if (DisconnectEvent != null)
                {
                    DisconnectEvent("MyPBX连接断开，IP地址:" + strServerIp + "端口号:" + intPort);
                }
                return -1;
            }
        }
        /// <summary>
        /// Unlisted members count on from the previous value: 1001, 1002, 1003 and 2001 to 2004.
        /// Receive acts on three of them, and the rest fall through the switch and are just freed.
        /// </summary>
        internal enum AnonymousEnum
        {
            EVENT_PBX_CONNECT_SUCCESS = 1001,
            EVENT_PBX_CONNECT_INTERRUPTED,
            EVENT_PBX_RELOAD,
            EVENT_EXTENSION_STATUS_CHANGED = 2001,
            EVENT_CALL_CHANGED,
            EVENT_CDR,
            EVENT_DETECH_DIAL,
        }
        /// <summary>
        /// Static, so it is shared by every instance: 1 after a connect-success event, 0 after an
        /// interrupt.
        /// </summary>
        static int nPbxConnOK = 0;
        internal sealed class DefineConstants
        {
            /// <summary>声道名称长度</summary>
            public const int CHANNEL_NAME_LEN = 128;
        }

        /// <summary>
        /// Read from the pointer PbxApi_GetPbxEvent returns; for EVENT_CDR, m_pData points to a
        /// CallCdr.
        /// </summary>
        public struct EventData
        {
            public int m_nEventId;

            public IntPtr m_pData;

            public int m_nDataLen;
        }
        /// <summary>
        /// Pack = 1 with the default Ansi strings gives no padding: 16 + 8 + 64 + 4 = 92 bytes per
        /// entry, the stride Close uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Extension
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string m_sExtension;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string m_sType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string m_sHint;

            public int m_nStatus;
        };
        internal struct AmiConfig
        {
            public int m_nPort;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string m_sServerIp;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string m_sUser;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string m_sPass;
        };
        /// <summary>
        /// Every field is a fixed Ansi buffer: 3×32 + 2×128 + 3×64 + 4×32 = 672 bytes, which must
        /// match the native record exactly.
        /// </summary>
        public struct CallCdr
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sAccountCode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sSrcNum;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sDstNum;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DefineConstants.CHANNEL_NAME_LEN)]
            public string m_sSrcChannel;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DefineConstants.CHANNEL_NAME_LEN)]
            public string m_sDstChannel;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string m_sStartTime;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string m_sAnswerTime;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string m_sEndTime;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sDuration;

            /// <summary>
            /// 秒
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sBillableSeconds;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sDisposition;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string m_sUserField;
        };


        /// <summary>
        /// exception处理
        /// </summary>
        /// <param name="ex"></param>
        public delegate void ExceptionDelegate(Exception ex);
        /// <summary>
        /// 开启receive线程
        /// </summary>
        /// <param name="receiveBufSize"></param>
        public delegate void StartReceiveDelegate(int receiveBufSize);
        public delegate void ReceiveDelegate(string command);
        /// <summary>
        /// Runs on the thread StartReceive creates until isStart goes false. A null event is polled
        /// again at once, while a handled event is freed and followed by a 500 ms pause.
        /// </summary>
        void Receive()
        {
            Exception excep = null;
            try
            {
                while (isStart)
                {
                    IntPtr hEvent = IntPtr.Zero;
                    hEvent = PbxApi_GetPbxEvent();

                    if (hEvent != IntPtr.Zero)
                    {
                        EventData psData = (EventData)Marshal.PtrToStructure(hEvent, typeof(EventData));

                        switch (psData.m_nEventId)
                        {
                            case (int)AnonymousEnum.EVENT_PBX_CONNECT_SUCCESS:
                                nPbxConnOK = 1;
                                break;
                            // The continue jumps back to the loop test, so this branch skips
                            // PbxApi_FreePbxEvent and the pause below.
                            case (int)AnonymousEnum.EVENT_PBX_CONNECT_INTERRUPTED:
                                nPbxConnOK = 0;
                                continue;
                            case (int)AnonymousEnum.EVENT_CDR:
                                if (psData.m_pData != IntPtr.Zero)
                                {
                                    var cdr = (CallCdr)Marshal.PtrToStructure(psData.m_pData, typeof(CallCdr));
                                    // Transfer case, e.g. DstNum "8001 (from 8002)" with UserField
                                    // containing "Transfer": the suffix "(from 8002)" is cut off,
                                    // DstNum becomes "8001" and SrcNum becomes "8002".
                                    if (cdr.m_sDstNum.Contains("(") && cdr.m_sUserField.Contains("Transfer") && cdr.m_sDstNum.Contains(")") && cdr.m_sDstNum.Contains("from"))
                                    {
                                        var transferNumString = cdr.m_sDstNum.Substring(cdr.m_sDstNum.IndexOf('('), cdr.m_sDstNum.Length - cdr.m_sDstNum.IndexOf('('));
                                        cdr.m_sDstNum = cdr.m_sDstNum.Substring(0, cdr.m_sDstNum.Length - transferNumString.Length).Replace(" ", "");
                                        cdr.m_sSrcNum = transferNumString.Replace("(", "").Replace("from", "").Replace(")", "").Replace(" ", "");//转接时，源号码填转接的源号码，目标号码填转接号码
                                    }
                                    else if (cdr.m_sDstNum.Contains("(") && cdr.m_sDstNum.Contains(")"))//呼入时，目标号码带（用户组）需处理
                                    {
                                        // Keeps everything from the first "(" and strips brackets
                                        // and spaces, e.g. "6300 (8001)" becomes "8001"; the text
                                        // before the bracket is dropped.
                                        cdr.m_sDstNum = cdr.m_sDstNum.Substring(cdr.m_sDstNum.IndexOf("("), cdr.m_sDstNum.Length - cdr.m_sDstNum.IndexOf("(")).Replace("(", "").Replace(")", "").Replace(" ", "");
                                        cdr.m_sSrcNum = cdr.m_sSrcNum.Replace(" ", "");
                                    }
                                    // Fields are joined as-is, so a comma inside any field shifts
                                    // the columns a consumer sees.
                                    string strBody = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},", cdr.m_sAccountCode,
                                        cdr.m_sSrcNum,
                                        cdr.m_sDstNum,
                                        cdr.m_sSrcChannel,
                                        cdr.m_sDstChannel,
                                        cdr.m_sStartTime,
                                        cdr.m_sAnswerTime,
                                        cdr.m_sEndTime,
                                        cdr.m_sDuration,
                                        cdr.m_sBillableSeconds,
                                        cdr.m_sDisposition,
                                        cdr.m_sUserField);

                                    if (ReceiveEvent != null)
                                    {
                                        ReceiveEvent(strBody);
                                    }
                                }
                                break;
                        }
                        // Hands the event back to the library; the CDR was already copied into
                        // managed strings by PtrToStructure.
                        int err = PbxApi_FreePbxEvent(ref hEvent);
                        // Limits processing to about two events per second.
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                excep = ex;
                // The loop ends on any exception. Only the messages matching these two
                // socket-abort texts are kept from exceptionEvent, and isStart is not cleared
                // here.
                if (!ex.Message.Contains("WSACancelBlockingCall") && !ex.Message.Contains("您的主机中的软件放弃了一个已建立的连接"))
                {
                    if (exceptionEvent != null)
                    {
                        exceptionEvent(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Blocks the caller until StartReceive succeeds: failures 1 to 9 each wait 1 s, and from
        /// the 10th on each waits 60 s.
        /// </summary>
        void AutoConnect()
        {
            int nSleep = 0;
            while (StartReceive() != 0)
            {
                nSleep++;
                if (nSleep < 10)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(1000 * 60);
                }
            }
        }
        /// <summary>
        /// Clearing isStart lets Receive leave its loop after the current pass, and isClosed makes
        /// the next StartReceive re-run Init.
        /// </summary>
        public void Close()
        {
            isStart = false;
            isClosed = true;

            int iCount = 0;
            Extension[] pExts = null;

            IntPtr[] ptrBuflist = new IntPtr[1];
            // Room for six Extension records: 6 × 92 = 552 bytes.
            ptrBuflist[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Extension)) * 6);//最大分机数

            // This buffer only needs to hold one pointer; Marshal.Copy writes the address of the
            // six-entry buffer into its first slot.
            IntPtr bufList = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Extension)));
            Marshal.Copy(ptrBuflist, 0, bufList, 1);

            var nErr = PbxApi_GetExtensionsStatus(bufList, ref iCount);
            // Reads the slot back, which holds either the address written above or one the library
            // stored there.
            IntPtr pList = Marshal.ReadIntPtr(bufList);
            // Math.Min keeps reads within the six entries allocated; a zero or negative count
            // reads nothing.
            for (int i = 0; i < Math.Min(iCount, 6); i++)
            {
                // Entry i sits at pList + i × 92, e.g. i = 2 is at offset 184; ToInt64 keeps the
                // addition from overflowing on 64-bit.
                Extension item = (Extension)Marshal.PtrToStructure(new IntPtr(pList.ToInt64() + i * Marshal.SizeOf(typeof(Extension))), typeof(Extension));
                string strStatus = item.m_sExtension;
            }

            Marshal.FreeHGlobal(ptrBuflist[0]);
            Marshal.FreeHGlobal(bufList);
        }
    }
}
