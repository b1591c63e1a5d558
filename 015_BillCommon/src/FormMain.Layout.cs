/*
 * Builds the live extension-monitor grid, routes group-box painting and grid data errors, runs two
 * endless ping loops, and keeps the in-memory call-state list used for call transfers. SetTLP
 * takes the pager's current page of employees and lays out one label per extension in a
 * TableLayoutPanel sized to the whole fixed-size cells that fit panMonitor. The ping loops block
 * their thread forever; one sets IsPingYealink, the other inserts one warning record per run of
 * failed pings. The call-state methods share _callStateModels, keyed by callNumber, where a
 * repeated number is stored with an "N-" prefix that later steps strip before talking to the PBX
 * or to TCP clients.
 */
using ObtaTra;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using TELSALIA.BillCommon.Models.DataModel;
using SafeNetAuthorized;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using System.Windows.Forms;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NAudio;
using PublicAccount;
using SerialPortDLL_New;
using TcpBaseClient_New;
using TcpServer_New;
using TapiInterface;
using Telephony;
using TelephonyInterface;
using Yeastar_SInterface;
using Yealink_SVC;
using UDPBase;
using TapiComm;
using Telnet;
using TcpAsyncServer;
using PBXCommon;
using NetworkRestartService;
using GS.LogLib.LogWriter;
using static FactoryDataBase.FactoryDB;
using WMPLib;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Net.Http;
using System.Web.Services.Description;
using NPinyin;
using Newtonsoft.Json;
using OneXAdapterSample;
using ITapi3;
using GrandstreamInterface;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        #region 实时监控
        private void SetTLP()
        {
            // Both the label list and the panel are emptied first, so a rebuild (for example from
            // Pager_SetEvent) keeps no labels from the previous page.
            _Labels.Clear();
            this.panMonitor.Controls.Clear();
            // Only the pager's current data table is used, so the grid shows one page of employees
            // at a time.
            List<TELSALIA.BillCommon.Models.DataModel.Employee> listEmployee = employeeManager.DataTableToList(pager.GetDataTable);
            int index = 0;
            int TLPWidth = this.panMonitor.Width;
            int TLPHeight = this.panMonitor.Height;
            int LabelWidth = 132;
            int LabelHeight = 66;
            // Rows and columns come from integer division, so partial cells are dropped: a 700x300
            // panel gives 5 columns and 4 rows, 20 cells, and any employees past the 20th on the
            // page get no label. A panel smaller than one cell gives 0 rows or columns and no
            // labels.
            int rows = (TLPHeight / LabelHeight);
            int cols = (TLPWidth / LabelWidth);
            //数据区域
            TableLayoutPanel _TableLayoutPanel = new TableLayoutPanel();
            _TableLayoutPanel = new TableLayoutPanel();
            _TableLayoutPanel.Size = new Size(cols * LabelWidth, rows * LabelHeight);
            _TableLayoutPanel.Dock = DockStyle.None;
            // DoubleBuffered is a protected property, so it is set through reflection with
            // NonPublic and Instance flags to reduce flicker on repaint.
            _TableLayoutPanel.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(_TableLayoutPanel, true, null);
            _TableLayoutPanel.BackColor = Color.White;
            _TableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.Controls.Add(_TableLayoutPanel);
            DynamicLayout(_TableLayoutPanel, rows, cols);
            Label _Label = new Label();
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Cells fill row by row, so cell (i, j) shows employee i*cols + j; once the
                    // list runs out, the remaining cells stay empty while index keeps counting.
                    if (listEmployee.Count > index)
                    {
                        Setlabel(out _Label);
                        _Label.ForeColor = Color.Black;
                        // Naming the label after the extension number gives each cell a key by
                        // extension.
                        _Label.Name = listEmployee[index].ExtensionNum;
                        _Label.Text = string.Format("{0}\r\n{1}", listEmployee[index].ExtensionNum, listEmployee[index].EmployeeName);
                        _TableLayoutPanel.Controls.Add(_Label, j, i);
                        _Labels.Add(_Label);
                    }
                    index++;
                }
            }
            // Adding the grid to panMonitor takes it off the form, where it was added earlier,
            // because a WinForms control has only one parent.
            panMonitor.Controls.Add(_TableLayoutPanel);
        }
        /// <summary>
        /// 设置监控标签样式
        /// </summary>
        private void Setlabel(out Label lblMonitor)
        {
            // Dock Fill and zero margin make the label cover its whole cell, so its white
            // background fills the area inside the single-line cell borders.
            lblMonitor = new System.Windows.Forms.Label();
            lblMonitor.BackColor = System.Drawing.Color.White;
            lblMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMonitor.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;//系统定义的活动窗口标题栏的前景色。
            lblMonitor.Location = new System.Drawing.Point(1, 1);
            lblMonitor.Margin = new System.Windows.Forms.Padding(0);
            lblMonitor.TabIndex = 0;
            lblMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
        /// <summary>
        /// 实时显示设置事件 
        /// </summary>
        private void Pager_SetEvent()
        {
            // Any pager setting change rebuilds the whole grid from scratch.
            SetTLP();
        }
        /// <summary>
        /// 查询事件
        /// </summary>
        private void Pager_EventSearch(string obj)
        {
            // Empty search text does nothing. Otherwise each single quote is doubled so the text
            // stays inside the SQL string literal (O'Neil becomes O''Neil), and the filter matches
            // extensions or names that contain the text.
            if (!string.IsNullOrEmpty(obj))
            {
                RealTimeMonitor(string.Format(" and (ExtensionNum like '%{0}%' or EmployeeName like '%{0}%')", obj.Replace("'", "''")));
            }
        }
        //改变tlp的行列数
        private void DynamicLayout(TableLayoutPanel layoutPanel, int row, int col)
        {
            //设置行数并增加行节
            layoutPanel.RowCount = row;
            // Every row and every column gets the same 100 percent style, so the space is split
            // evenly among them.
            for (int i = 0; i < row; i++)
            {
                layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            }
            //设置列数并增加列节
            layoutPanel.ColumnCount = col;
            for (int i = 0; i < col; i++)
            {
                layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            }
        }
        #endregion

        #region 自定义groupbox
        private void gbPBX_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Each group box paint handler draws through the shared CommMethod.gbPaint, passing
            // its own box.
            CommMethod.gbPaint(e, gbPBX);
        }

        private void gbJG_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, gbJG);
        }

        private void gbCDR_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, gbCDR);
        }

        private void gbRZ_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, gbRZ);
        }

        private void groupBox6_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, groupBox6);
        }

        private void groupBox5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, groupBox5);
        }

        private void groupBox8_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, groupBox8);
        }

        private void groupBox7_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CommMethod.gbPaint(e, groupBox7);
        }
        private void dgvJF_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError stops the grid from showing its default error dialog; only the
            // exception message is logged.
            LogWriter.Log.Error(string.Format("dgvJF出错:{0}", e.Exception.Message));
        }

        private void dgvLY_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            LogWriter.Log.Error(string.Format("dgvLY出错:{0}", e.Exception.Message));
        }

        private void dgvRecord_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            LogWriter.Log.Error(string.Format("dgvRecord出错:{0}", e.Exception.Message));
        }

        private void dgvGJDX_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            LogWriter.Log.Error(string.Format("dgvGJDX出错:{0}", e.Exception.Message));
        }
        #endregion

        /// <summary>
        /// 重绘异常
        /// </summary>
        private void dgvLY_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // If painting throws, the exception is swallowed and Invalidate asks for another
                // repaint instead.
                base.OnPaint(e);//重绘
            }
            catch
            {
                this.Invalidate();//加入系统刷新通知   
            }
        }

        private void PingYealink()
        {
            // The loop never exits, so this method must run on its own thread; each pass waits 5
            // seconds before pinging.
            while (true)
            {
                Thread.Sleep(5000);
                //5s-ping一次
                Ping pingSender = new Ping();
                string ip = YealinkIP;
                if (!String.IsNullOrEmpty(ip))
                {
                    // YealinkIP holds comma-separated addresses, and j counts those that threw or
                    // did not reply with Success. The flag goes false only when every address
                    // fails: with "a,b" where only b answers, j is 1 of 2 and IsPingYealink is
                    // true. An empty YealinkIP leaves the flag unchanged.
                    string[] ipArray = ip.Split(',');
                    int j = 0;
                    //连接话机的个数
                    for (int i = 0; i < ipArray.Length; i++)
                    {
                        PingReply reply_ = null;
                        try
                        {
                            reply_ = pingSender.Send(ipArray[i]);
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Log.Error(string.Format("Ping话机出错:{0}", ex.Message));
                        }

                        if (reply_ == null || reply_.Status != IPStatus.Success)
                        {
                            j++;
                        }
                    }
                    //开了外呼监听且 话机IP是有效值
                    if (ipArray.Length == j)//ping不通
                    {
                        IsPingYealink = false;
                    }
                    else
                    {
                        IsPingYealink = true;
                    }
                }
            }

        }

        /// <summary>
        /// TCP网关 Ping来源PBX
        /// </summary>
        private void PingLYYWYJ()
        {
            // The loop runs only when the authorization grants AUTHORITY_PINGIP; otherwise the
            // method returns at once.
            bool isCheckPingIp = authorizedInfo.IsAuthority(AUTHORITYTYPE.AUTHORITY_PINGIP);
            string strIpConfiguration = CommMethod.GetConfigValue("WakePBXConnection");
            string strIp = "";
            string[] netStrConfiguration = strIpConfiguration.Split(',');
            // The target IP is the first field of WakePBXConnection, taken only when the value has
            // at least four comma-separated fields; otherwise strIp stays empty and the loop only
            // sleeps.
            if (netStrConfiguration.Length >= 4)
            {
                strIp = netStrConfiguration[0];
            }
            // This counts consecutive failed pings, so a record is inserted only on the first
            // failure of a streak. Fail, fail, success, fail therefore adds two records.
            int iContinuousAbnormalityPing = 0;
            while (isCheckPingIp)
            {
                Thread.Sleep(60000); //一分钟发送一次
                // Pings are sent only while isTXYC holds the exact text "true".
                if (isTXYC == "true" && !String.IsNullOrEmpty(strIp))
                {
                    Ping pingSender = new Ping();
                    PingReply reply = pingSender.Send(strIp);
                    if (reply.Status != IPStatus.Success) //ping不通
                    {
                        if (iContinuousAbnormalityPing == 0) //如果预警没弹出则插入收到的预警记录
                        {
                            DateTime now = DateTime.Now;
                            //插入记录
                            Receivewarninglog receiveWarning = new Receivewarninglog();
                            receiveWarning.Receiver = strReceiver1 == null ? " " : strReceiver1;
                            receiveWarning.ReceiveEmail = strReceiveEmail1;
                            // The warning duration is set only when the formatted text parses as a
                            // DateTime; otherwise the field keeps its default.
                            string abc = CommMethod.GetTime(inceptWarningDuration);
                            DateTime warningDuration;
                            if (DateTime.TryParse(abc.Trim(), out warningDuration))
                            {
                                receiveWarning.WarningDuration = warningDuration;
                            }
                            receiveWarning.SendTime = now;
                            receiveWarning.StopTime = now;
                            receiveWarning.ExamineUser = "";
                            receiveWarning.ExamineContent = "";
                            receiveWarning.IsSend = 0;
                            receiveWarning.UploadState = 0;
                            receiveWarning.SubfieldID = MACAddress;
                            if (usingPbxAll != null)
                            {
                                receiveWarning.PBXBrand = usingPbxAll.Brand;
                                receiveWarning.PBXModel = usingPbxAll.Model;
                            }
                            string msg = "";
                            // The stored SubfieldID joins MACAddress and the warning name with a
                            // "‖" separator.
                            receiveWarning.SubfieldID = MACAddress + "‖对接网关通讯连接异常预警";
                            receiveWarning.SubfieldName = "对接网关通讯连接异常预警";
                            int i = receivewarninglogManager.Add(receiveWarning, out msg);
                            // Any nonzero result from Add is treated as a failed insert and logged
                            // with the returned message.
                            if (i != 0)
                            {
                                LogWriter.Log.Error(string.Format("插入通讯异常预警记录失败:{0}", msg));
                            }
                        }
                        iContinuousAbnormalityPing++;
                    }
                    else //ping通
                    {
                        iContinuousAbnormalityPing = 0;
                    }
                }
            }
        }

        private void tsslPBXState_Click(object sender, EventArgs e)
        {

        }

        #region 接线员模式
        /// <summary>
        /// 获取业务号码
        /// </summary>
        public static void GetServiceNumber()
        {
            // Rebuilds _listServiceNumber from the ServiceNumber setting, keeping a number only if
            // it is not listed in BusyNumber and has an entry in _listIPNumber. With ServiceNumber
            // "100,200,300", BusyNumber "200" and IP entries for 100 and 200, the result is just
            // "100". Repeated numbers in ServiceNumber are added again.
            string serviceNumberTxt = appConfigManager.GetModel("ServiceNumber");
            string busyNumberTxt = appConfigManager.GetModel("BusyNumber");
            List<string> busyNumberList = new List<string>();
            foreach (string number in busyNumberTxt.Split(','))
            {
                // Empty pieces, such as from a trailing comma, are not treated as busy numbers.
                if (number.Length > 0)
                {
                    busyNumberList.Add(number);
                }
            }
            _listServiceNumber = new List<string>();
            string[] filterKeyArray = serviceNumberTxt.Split(',');
            for (int i = 0; i < filterKeyArray.Length; i++)
            {
                string number = filterKeyArray[i];//号码
                var operatorIPNumber = _listIPNumber.Find(o => o.number == number);
                if (!busyNumberList.Contains(number) && operatorIPNumber != null) //业务忙号不添加
                {
                    _listServiceNumber.Add(number);
                }
            }
        }

        /// <summary>
        /// 状态改变时的方法
        /// </summary>
        private void SetCallStateModel(string om_id, string ext, string callNumber, string state)
        {

            // Records are keyed by the exact callNumber. An update keeps the old om_id when the
            // new one is empty and never resets dtNow, which is set only when the record is
            // created.
            CallStateModel callStateModel = _callStateModels.Find(c => c.callNumber == callNumber);

            if (callStateModel != null)//已有记录
            {
                callStateModel.ext = ext;
                if (om_id.Length > 0)
                {
                    callStateModel.om_id = om_id;
                }
                callStateModel.state = state;
            }
            else
            {
                callStateModel = new CallStateModel();
                callStateModel.om_id = om_id;
                callStateModel.ext = ext;
                callStateModel.callNumber = callNumber;
                callStateModel.state = state;
                callStateModel.dtNow = DateTime.Now;
                _callStateModels.Add(callStateModel);
            }
        }

        /// <summary>
        /// 根据清空的callNumber取得带数字序号的callNumber
        /// </summary>
        private string SetCallStateModel_Equal(string callNumber)
        {

            // Each stored key has any text up to its first '-' dropped before comparison, so both
            // "13800" and "1-13800" match "13800".
            CallStateModel callStateModel = _callStateModels.Find(c => c.callNumber.Substring(c.callNumber.IndexOf("-") > -1 ? (c.callNumber.IndexOf("-") + 1) : 0) == callNumber);

            // When the number is already present, it gets a prefix equal to how many stored
            // entries share it, raised until the key is not already in use. For example, one stored "13800" makes the new key "1-13800" and a
            // second makes "2-13800". A number seen for the first time comes back unchanged.
            if (callStateModel != null) //多个
            {
                int count = _callStateModels.FindAll(c => c.callNumber.Substring(c.callNumber.IndexOf("-") > -1 ? (c.callNumber.IndexOf("-") + 1) : 0) == callNumber).Count;
                while (_callStateModels.Exists(c => c.callNumber == count.ToString() + "-" + callNumber))
                {
                    count++;
                }
                String start = count.ToString() + "-";
                callNumber = start + callNumber;
            }
            return callNumber;
        }

        /// <summary>
        /// 删除记录并发送挂机消息(合作方网关删除电话间隔)
        /// </summary>
        /// <param name="callNumber">本机号码</param>
        private void RemoveAndSend(string callNumber)
        {
            CallStateModel callStateModel = _callStateModels.Find(c => c.callNumber == callNumber); //如果转盘是linux 会导致这块挂机 但是客户端没挂 防止网关 客户端数据不匹配 客户端挂 加粗挂机也是个延时功能
            if (callStateModel != null)
            {
                string call = callStateModel.callNumber;
                // Only prefixed records are handled. Their key goes back to the bare number, and
                // every connected client is sent "&Bye&" with the prefixed key: "1-13800" becomes
                // "13800" and clients receive "&Bye&1-13800\r\n". The record stays in the list.
                if (call.Contains("-"))
                {
                    callStateModel.callNumber = call.Substring(call.IndexOf("-") > -1 ? (call.IndexOf("-") + 1) : 0);
                    if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                    {
                        foreach (TcpClient client in tcpServer.ConnectingClients)
                        {
                            if (client != null)
                            {
                                tcpServer.Send("&Bye&" + call + "\r\n", client);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        private void RemoveCallStateModel(string num)
        {
            // Only exact key matches are removed, so removing "13800" leaves "1-13800" in place.
            _callStateModels.RemoveAll(c => c.callNumber == num);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        private bool QueryCallStateMode(string ext)
        {
            // Returns true if any record, whatever its number, belongs to this extension.
            CallStateModel callStateModel = _callStateModels.Find(c => c.ext == ext);
            if (callStateModel != null)
            {
                return true;
            }
            return false;
        }

        private void HandleCall(CallStateModel callStateModel)
        {
            if (callStateModel != null)
            {
                // An outgoing transfer sends the number with its prefix stripped and leaves the
                // record as it is.
                if (callStateModel.isOutCall) //外呼转接
                {
                    sendToWakePBXCommon.OutTransfer(callStateModel.om_id, callStateModel.ext, callStateModel.callNumber.Substring(callStateModel.callNumber.IndexOf("-") > -1 ? (callStateModel.callNumber.IndexOf("-") + 1) : 0));
                }
                else //来电转接
                {
                    // The fields are copied first because RemoveAndSend rewrites this same
                    // record's callNumber. The local copy keeps the prefixed key, whose prefix is
                    // stripped just for the PBX call.
                    string om_id = callStateModel.om_id;
                    string ext = callStateModel.ext;
                    string callNumber = callStateModel.callNumber;
                    RemoveAndSend(callStateModel.callNumber);
                    sendToWakePBXCommon.InTransfer(om_id, ext, callNumber.Substring(callNumber.IndexOf("-") > -1 ? (callNumber.IndexOf("-") + 1) : 0));
                }
            }
        }
        #endregion

        private void lblLineStatus_Click(object sender, EventArgs e)
        {
            // The line-status form opens only when the password dialog returns OK.
            FormPBXPassWord form = new FormPBXPassWord();
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FormLineStatus formLineStatus = new FormLineStatus();
                formLineStatus.ShowDialog();
            }
        }
    }
}
