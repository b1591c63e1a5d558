/*
 * Turns lines from text files in a folder into bill-record events. InitialCommunication takes the
 * folder path from paramArray[0], builds a TXTFileWatcher and hooks its events. Each record string
 * the watcher raises goes into bufferPool, a ConcurrentQueue shared with a thread-pool timer.
 * StartReceiveBill checks the folder, starts the watcher and creates that timer on its first
 * success; every 200 ms the timer raises GetOriginBillRecordEvent for at most one queued record.
 * The calls must run in order: parameters first, then InitialCommunication, then StartReceiveBill,
 * with StopReceiveBill and DisposeCommunication undoing watching and the event hooks.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.Collections.Concurrent;
using Loglib;
using System.Threading;

namespace TXTFileMethod
{
    class CommunicationMethod : CommunicationInterface.ICommunication
    {
        #region 变量

        /// <summary>
        /// TCPClient通道被绑定次数
        /// </summary>
        private int bindCount = 0;

        /// <summary>
        /// 当前TXT文件DLL资源的ID工具
        /// </summary>
        private TXTFileDLL.TXTFileWatcher tw;

        /// <summary>
        /// 通讯对接方法对接者提供的参数数组
        /// </summary>
        private string[] paramArray=new string[1];

        /// <summary>
        /// 当前WinForm配置窗体
        /// </summary>
        private FormConfig form;

        /// <summary>
        /// 获取或设置通讯对接方法是否正在收话单的标志
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// 话单缓冲池
        /// </summary>
        private ConcurrentQueue<string> bufferPool = new ConcurrentQueue<string>();

        /// <summary>
        /// 周期性检查话单缓冲池定时器
        /// </summary>
        private System.Threading.Timer timerPreBufferPool;

        /// <summary>
        /// Set once the polling timer exists, so a start after a stop reuses the running timer
        /// instead of creating a second one.
        /// </summary>
        private bool isStart = false;
        #endregion

        #region 事件

        /// <summary>
        /// 当上游通讯出现错误、异常等需要重启通讯、但又存在于进程不变情况下，应激发此事件。
        /// 此事件会自动调用对应通讯方法的重启接口（如StopReceiveBill、StartReceiveBill方法）
        /// 所以这个两个方法需要处理内部掉用引起的异常。
        /// 使用本事件需取消webconfg当前通讯配置节中useProcessKeepAlive项
        /// </summary>
        public event Action<string> PBXDisconnectEvent;

        /// <summary>
        /// 通讯对接方法中始终引发此事件可标记上游连接成功
        /// </summary>
        public event Action<string> PBXConnectEvent;

        /// <summary>
        /// 通讯对接方法获取原始话单（未解析话单）引发此事件
        /// </summary>
        public event Action<string> GetOriginBillRecordEvent;
        #endregion

        #region 属性

        /// <summary>
        /// 通讯对接方法对接者提供的DLL的名称
        /// </summary>
        public string Name { get { return "文本文档"; } }

        /// <summary>
        /// 通讯对接方法对接者提供的DLL文件名称，不含后缀名
        /// </summary>
        public string DLLName { get { return "TXTFileMethod"; } }

        /// <summary>
        /// 通讯对接方法对接者提供的WinForm配置窗体对象
        /// </summary>
        public Panel CurrentPanel 
        {
            get 
            {
                // The form is built lazily from whatever paramArray holds at first access; a later
                // change to the parameters does not rebuild it.
                if (form == null)
                {
                    form = new FormConfig(paramArray);
                }
                return form.pnl;
            }
        }

        /// <summary>
        /// 获取通讯对接方法是否正在收话单的标志
        /// </summary>
        public bool IsRunning
        {
            get { return this.isRunning; }
        }
        #endregion

        #region 前置机所需的方法

        /// <summary>
        /// 开始从上游设备接收话单，即开始通讯工具，功能在本函数及其对应的终止接口方法中实现，一对函数只允许成功调用一次，
        /// 如果要再调用应先调用终止接口方法。出现重复调用时可不必抛出异常，返回的调用结果值则反映调用结果
        /// </summary>
        /// <returns>返回0为成功，-1为通讯失败</returns>
        public int StartReceiveBill()
        {
            // paramArray[0] is the watched folder. With the default one-element array it is null,
            // Directory.Exists returns false, and the method reports -1 without touching the
            // watcher.
            if (!Directory.Exists(this.paramArray[0]))
            {
                if (this.PBXDisconnectEvent != null)
                {
                    this.PBXDisconnectEvent("文本文档话单中指定文件夹\"" + paramArray[0] + "\"不存在");
                }
                LogWriter.Log.Error("文本文档话单中指定文件夹\"" + paramArray[0] + "\"不存在");
                return -1;

            
            }
            try
            {
                // tw is only assigned by InitialCommunication; if that has not run, the null
                // reference lands in the catch below and the result is -1.
                this.tw.StartWatch();
                this.isRunning = true;
                if (this.PBXConnectEvent != null)
                {
                    this.PBXConnectEvent("文本文档话单开启接收成功");
                }

                // Only the first successful start creates the timer.
                if (isStart == false)
                {
                    StartTimer("unuse param");
                    isStart = true;
                }
                
                return 0;
            }
            catch (Exception ee)
            {
                // Any start failure is reported as a disconnect, so the host can restart through
                // StopReceiveBill and StartReceiveBill.
                if (this.PBXDisconnectEvent != null)
                {
                    this.PBXDisconnectEvent("文本文档话单停止接收");
                }
                LogWriter.Log.Error("文本文档开始接收失败");
                LogWriter.Log.Error(ee, new StackTrace(ee));
                return -1;
            }     
        }

        /// <summary>
        /// 终止从上游设备接收话单，即终止通讯工具，功能在本函数及其对应的起动接口方法中实现，一对函数只允许成功调用一次，
        /// 如果要再调用应先调用终止接口方法
        /// </summary>
        public void StopReceiveBill()
        {
            // The null check lets Stop run before InitialCommunication has created a watcher.
            if (this.tw != null)
            {
                this.tw.StopWatch();
            }
            // The timer keeps ticking after this, so records already in bufferPool are still
            // raised.
            this.isRunning = false;
           
        }

        /// <summary>
        /// 开启timer定时器
        /// </summary>
        /// <param name="obj"></param>
        private void StartTimer(object obj)
        {
            // Due time 0 and period 200 ms: the first tick fires at once, then every 200 ms on a
            // thread-pool thread, with obj handed unchanged to PreBufferPool. Keeping the timer in
            // a field keeps it referenced.
            this.timerPreBufferPool = new System.Threading.Timer(new TimerCallback(PreBufferPool), obj, 0, 200);
            
        }

        /// <summary>
        /// 定时器调用话单缓冲池触发事件
        /// </summary>
        /// <param name="obj"></param>
        private void PreBufferPool(object obj)
        {
            // Ticks can overlap when a handler runs longer than 200 ms; the lock makes them wait,
            // so records go out one at a time in queue order. Enqueue does not take this lock and
            // relies on the queue's own thread safety.
            lock (this.bufferPool)
            {
                // At most one record leaves per tick. For example, 50 queued records need 50
                // ticks, about 10 seconds, to drain.
                if (this.bufferPool.Count > 0)
                {
                    // With no subscriber nothing is dequeued, so records wait in the queue rather
                    // than being lost.
                    if (this.GetOriginBillRecordEvent != null)
                    {
                        string strEvent = "";
                        if (this.bufferPool.TryDequeue (out strEvent))
                        {
                            this.GetOriginBillRecordEvent(strEvent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通讯对接方法自身的资源初始化并使通讯方法处于闲置状态，功能在本函数及其对应的反初始化接口方法中实现，一对函数只允许成功调用一次，
        /// 如果要再调用应先调用反初始化接口方法。出现重复调用时可不必抛出异常，返回的调用结果值则反映调用结果。调用本函数表明已经具备初始化
        /// 资源的条件即已获得了于通讯一端(如PROXY)约定好的参数。
        /// </summary>
        /// <param name="paramArray">对接方可以订制的通讯方法初始化参数数组</param>
        /// <returns>返回0为成功，-1为失败</returns>
        public int InitialCommunication(string[] paramArray)
        {
            try
            {
                // The array is stored before the watcher is built so that StartReceiveBill checks
                // the same path the watcher uses.
                this.paramArray = paramArray;
                string path = paramArray[0];
                // NotifyFilters.Size is passed as the change filter for the watcher.
                this.tw = new TXTFileDLL.TXTFileWatcher(path, NotifyFilters.Size);
                this.tw.ExceptionEvent += new Action<Exception>(bw_ExceptionEvent);
                this.tw.NonIOExceptionEvent += new Action<Exception>(bw_NonIOExceptionEvent);
                this.tw.GetNewRecordEvent += new Action<string>(bw_GetNewRecordEvent);


                
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 跟随系统的起动而初始化通讯方法对接者提供的参数数组，功能在本函数及其对应的反初始化接口方法中实现，一对函数只允许成功调用一次，
        /// 如果要再调用应先调用反初始化接口方法。出现重复调用时可抛出异常。调用本函数表明已经获得初始化通讯方法自身资源的参数
        /// </summary>
        /// <param name="paramArray">对接方可以订制的通讯方法初始化参数数组</param>
        /// <returns>返回0为成功，-1为失败</returns>
        public int InitialParamArray(string[] paramArray)
        { 
            // Only stores the parameters; no watcher exists until InitialCommunication runs.
            this.paramArray=paramArray;
            return 0;
        }

        /// <summary>
        /// 话单通道上的非IO异常，不影响通讯正常
        /// </summary>
        /// <param name="obj">异常对象</param>
        void bw_NonIOExceptionEvent(Exception obj)
        {
            LogWriter.Log.Error("文本文档通讯出现非IO异常，可能由通讯事件所绑定的方法引发");
            LogWriter.Log.Error(obj.Message);
            LogWriter.Log.Error(obj, new StackTrace(obj));
                   
        }

        /// <summary>
        /// 接收文本内容
        /// </summary>
        /// <param name="obj"></param>
        void bw_GetNewRecordEvent(string obj)
        {
            // Runs on whatever thread the watcher raises from. It only enqueues, so the watcher
            // does not wait on downstream handlers; delivery happens on the timer.
            this.bufferPool.Enqueue(obj);
        }

        /// <summary>
        /// 通讯方法管道异常
        /// </summary>
        /// <param name="obj">异常对象</param>
        void bw_ExceptionEvent(Exception obj)
        {
            LogWriter.Log.Error("文本文档通讯异常");
            LogWriter.Log.Error(obj.Message);
            LogWriter.Log.Error(obj, new StackTrace(obj));
        }

        /// <summary>
        /// 从详单服务器发送内容给上游程控交换机
        /// </summary>
        public void SendToPBX(string send)
        {
            // StackTrace(1, true) skips this frame, so the log shows the caller with file and line
            // information.
            LogWriter.Log.Error(new Exception("调用了文本文档通讯的SendToPBX，不应该出现这种情况！"),new StackTrace(1,true));
        }

        /// <summary>
        /// 获取配置参数
        /// </summary>
        /// <returns></returns>
        public string[] GetCurrentConfig()
        {
            // form is only created by the CurrentPanel getter, so that panel must have been read
            // before this call.
            return this.form.GetCurrentConfig();
        }

        /// <summary>
        /// 通讯对接方法自身的资源释放，功能在本函数及其对应的资源初始化接口方法中实现，一对函数只允许成功调用一次，
        /// 如果要再调用应先调用资源初始化接口方法。出现重复调用时可不必抛出异常，返回的调用结果值则反映调用结果，
        /// 调用本函数表明已经具备释放资源的条件即已获得了于通讯一端(如PROXY)约定好的用于释放资源的参数
        /// </summary>
        /// <returns>返回0为成功，-1为通讯不通</returns>
        public int DisposeCommunication()
        {
            if (this.tw != null)
            {
                // Removal works with new delegate instances because delegate equality compares
                // target and method. This unhooks the events but leaves the watcher and the timer
                // as they are.
                this.tw.ExceptionEvent -= new Action<Exception>(bw_ExceptionEvent);
                this.tw.NonIOExceptionEvent -= new Action<Exception>(bw_NonIOExceptionEvent);
                this.tw.GetNewRecordEvent -= new Action<string>(bw_GetNewRecordEvent);
            }
            return 0;
            
        }

        /// <summary>
        /// 开始接收话单，仅限网络接口使用
        /// </summary>
        /// <param name="strSkip">团队号</param>
        /// <returns></returns>
        public int StartReceiveBill_Skip(string strSkip)
        {
            // Returns 0 without doing anything.
            return 0;
        }
        #endregion
    }
}
