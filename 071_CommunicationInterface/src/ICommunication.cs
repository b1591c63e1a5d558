using System;
using System.Windows.Forms;

namespace CommunicationInterface
{
    /// <summary>
    /// 通讯对接方法接口：从交换机接收原始话单（未解析话单）
    /// </summary>
    public interface ICommunication
    {
        /// <summary>
        /// 上游通讯出错、需要重启通讯时引发
        /// </summary>
        event Action<string> PBXDisconnectEvent;

        /// <summary>
        /// 上游连接成功时引发
        /// </summary>
        event Action<string> PBXConnectEvent;

        /// <summary>
        /// 获取原始话单（未解析话单）时引发
        /// </summary>
        event Action<string> GetOriginBillRecordEvent;

        /// <summary>
        /// 通讯方法名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 通讯方法所在DLL的名称
        /// </summary>
        string DLLName { get; }

        /// <summary>
        /// 参数设置面板
        /// </summary>
        Panel CurrentPanel { get; }

        /// <summary>
        /// 是否正在接收话单
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// 初始化通讯方法，与DisposeCommunication成对调用
        /// </summary>
        /// <returns>返回0为成功，-1为失败</returns>
        int InitialCommunication(string[] paramArray);

        /// <summary>
        /// 释放通讯方法自身的资源，与InitialCommunication成对调用
        /// </summary>
        /// <returns>返回0为成功，-1为通讯不通</returns>
        int DisposeCommunication();

        /// <summary>
        /// 开始接收话单
        /// </summary>
        /// <returns>返回0为成功，-1为失败</returns>
        int StartReceiveBill();

        /// <summary>
        /// 停止接收话单
        /// </summary>
        void StopReceiveBill();

        /// <summary>
        /// 向交换机发送
        /// </summary>
        void SendToPBX(string send);

        /// <summary>
        /// 从参数设置面板读回参数
        /// </summary>
        string[] GetCurrentConfig();
    }
}
