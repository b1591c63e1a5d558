using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using System.ServiceModel.Channels;
using System.ServiceModel;
using PBXCommon;
using TELSALIA.BillCommon.BusinessLogic.Common;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Management;
using System.Web.Services.Description;
using System.CodeDom.Compiler;
using System.Web.Services.Protocols;
using SerialPortDLL;
using GrandstreamInterface;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using FactoryDataBase;
using PBXInterface;
using CommunicationInterface;
using GS.LogLib;
using BLL = TELSALIA.BillCommon.BusinessLogic.BLL;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        #region 初始化

        private void SendToOMConnect()
        {
        }
        public bool IsMidSize(string ipAddress, IPOConfig2.IPOfficeService service)
        {
            bool result = false;
            string s = service.ConnectAndGetUnitDetails(ipAddress);
            int num = s.IndexOf("<Mode>");
            if (num > 0)
            {
                num += "<Mode>".Length;
                int num2 = s.IndexOf("</Mode>");
                string text = s.Substring(num, num2 - num);
                switch (text)
                {
                    case "IPO IP1000E":
                    case "IPO IP1000P":
                    case "IPO IP1000S":
                    case "IPO MIDSIZE(E)":
                    case "IPO MIDSIZE(P)":
                    case "IPO MIDSIZE(S)":
                    case "IPO S-EDITION(E)":
                    case "IPO S-EDITION(P)":
                    case "IPO S-EDITION(S)":
                        result = true;
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="str"></param>
        private void EventTcpConnect(string str)
        {
            if (str.Contains("&talking&"))//当有通话消息过来需要对对应分机标签变色
            {
                string CallNumber = str.Replace("&talking&", "");               
                Label ex = _Labels.Find(delegate(Label l) { return l.Name == CallNumber; });
                if (ex != null)
                {
                    ex.BackColor = Color.Pink;
                }
            }
            else
            {
                string CallNumber = str.Replace("&cleared&", "");                
                Label ex = _Labels.Find(delegate(Label l) { return l.Name == CallNumber; });
                if (ex != null)
                {
                    ex.BackColor = Color.White;
                }
            }
        }
        /// <summary>
        /// 数据仓库
        /// </summary>
        private void DataConnect()
        {
            BLL.CallrecordManager bll = new BLL.CallrecordManager();
            DataTable dt;
            string strWhere = " starTime is not null AND  starTime != '' ";
            string strWhereID = "";
            StartTimerData("");
            StringBuilder stb;
            string construction="";
            if (usingPbxAll != null)
            {
                construction = usingPbxAll.CommuParamString;
            }
            string partissql = "SqlServerData";
            IDataBase dataBase = null;
            string Conn = "";
            try
            {
                if (usingPbxAll != null && usingPbxAll.Brand == "Yeastar" &&
                    (usingPbxAll.Model == "S-DB" || usingPbxAll.Model == "P") && !string.IsNullOrEmpty(construction))
                {
                    string[] strTemp = construction.Split('‖');
                    string parts = strTemp[0];
                    string ip = strTemp[1];
                    string userid = strTemp[2];
                    string pwd = strTemp[3];
                    string database = strTemp[4];
                    string port = strTemp[5];

                    if (!string.IsNullOrEmpty(parts))
                    {
                        dataBase = DataBaseFactory.CreateDataBase(parts);
                    }
                    dataBase.initial(ip, userid, pwd, database, Convert.ToInt32(port));
                }
                else if (usingPbxAll != null && usingPbxAll.Brand == "IPPBX" &&
                   usingPbxAll.Model == "DB1" && !string.IsNullOrEmpty(construction))
                {
                    string[] strTemp = construction.Split('‖');
                    string parts = strTemp[0];
                    string ip = strTemp[1];
                    string userid = strTemp[2];
                    string pwd = strTemp[3];
                    string database = strTemp[4];
                    string port = strTemp[5];
                    if (!string.IsNullOrEmpty(parts))
                    {
                        dataBase = DataBaseFactory.CreateDataBase(parts);
                    }
                    dataBase.initial(ip, userid, pwd, database, Convert.ToInt32(port));

                }
                else if (usingPbxAll != null && usingPbxAll.Brand == "Skype"&& usingPbxAll.Model == "Bussiness")
                {
                    string[] strTemp = usingPbxAll.CommuParamString.Split('‖');
                    string parts = strTemp[0];
                    partissql = parts;
                    string ip = strTemp[1];
                    string database = strTemp[2];
                    string userid = strTemp[3];
                    string pwd = strTemp[4];
                    string port = strTemp[5];
                    if (parts == "SqlServerData")
                    {
                        Conn = string.Format("server={0};database={1};uid={2};pwd={3};pooling=false", ip, database, userid, pwd);
                    }
                    else
                    {
                        Conn = string.Format("host={0};port={1};database={2};uid={3};pwd={4};charset=utf8;pooling=false;", ip, port, database, userid, pwd);
                    }
                }
            }
            catch(Exception e)
            {
                LogWriter.Log.Error("YeastarS-DB数据库:" + e);
            }
            do
            {
                try
                {
                    Thread.Sleep(3000);

                    if (isDataStart)
                    {
                        #region 云翌
                        if (usingPbxAll != null && usingPbxAll.Brand == "云翌")
                        {
                            if (rcdID != "0")
                            {
                                strWhereID = string.Format(" and rcdID>{0}", rcdID);
                            }
                            dt = bll.GetDataTable("tbl_call_record", "*", strWhere + strWhereID, "rcdID");
                            if (dt != null)
                            {
                                rcdID = dt.Rows[dt.Rows.Count - 1]["rcdID"].ToString();
                                TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("rcdID", rcdID);

                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    stb = new StringBuilder();

                                    for (int k = 0; k < dt.Columns.Count; k++)
                                    {
                                        stb.AppendFormat("{0}|", dt.Rows[i][k]);
                                    }
                                    lock (this.bufferPoolData) { bufferPoolData.Enqueue(stb.ToString()); }
                                }
                            }
                        }
                        #endregion
                        #region 翌星S-DB
                        if (usingPbxAll != null && usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S-DB")
                        {
                            if (dataBase != null)
                            {
                                string ID = TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("P");
                                string sql = "";
                                DateTime now = System.DateTime.Now;
                                if (now.ToString("HH:mm:ss") == "01:00:00" || now.ToString("HH:mm:ss") == "01:00:01" || now.ToString("HH:mm:ss") == "01:00:02")
                                {
                                    string message = "";
                                    BLL.CallrecordManager bll1 = new BLL.CallrecordManager();
                                    string strCdr = "CallDate>='{0} 00:00:00' AND CallDate<='{1} 23:59:59'";
                                    bll1.Delete(string.Format(strCdr, DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd")), out message);
                                    string strWhererecord = "RecordDate>='{0} 00:00:00' AND RecordDate<='{1} 23:59:59'";
                                    string strWhere1 = string.Format(strWhererecord, DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"));
                                    new BLL.CalldayrecordManager().Delete(strWhere1, out message);
                                    new BLL.CallnumdayrecordManager().Delete(strWhere1, out message);
                                    new BLL.AreadayrecordManager().Delete(strWhere1, out message);
                                    new BLL.CallInOutRecordManager().Delete(strWhere1, out message);
                                    if (message.Length <= 0)
                                    {
                                        sql = "select * from cdr where " + strWhere1.Replace("RecordDate", "datetime");
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(ID))
                                    {
                                        sql = string.Format("select * from cdr where datetime>'{0}' order by datetime", ID);
                                    }
                                    else
                                    {
                                        sql = "select * from cdr order by datetime";
                                    }
                                }
                                DataTable dt1 = dataBase.ExecuteQuery(sql, null, true);
                                if (dt1 != null)
                                {
                                    for (int i = 0; i < dt1.Rows.Count; i++)
                                    {
                                        stb = new StringBuilder();

                                        for (int k = 0; k < dt1.Columns.Count; k++)
                                        {
                                            if (dt1.Columns[k].ColumnName == "datetime")
                                            {
                                                if (dt1.Rows[i]["datetime"] != null && dt1.Rows[i]["datetime"] != DBNull.Value)
                                                {
                                                    string time = dt1.Rows[i]["datetime"].ToString();
                                                    if (time.ToUpper().Contains("PM"))
                                                    {
                                                        DateTime timeCovert = Convert.ToDateTime(time.ToUpper().Replace(" PM", ""));
                                                        if (timeCovert.Hour != 12)
                                                        {
                                                            stb.AppendFormat("{0},", timeCovert.AddHours(12.0).ToString("yyyy-MM-dd HH:mm:ss"));
                                                        }
                                                        else
                                                        {
                                                            stb.AppendFormat("{0},", timeCovert.ToString("yyyy-MM-dd HH:mm:ss"));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DateTime timeCovert = Convert.ToDateTime(time.ToUpper().Replace(" AM", ""));
                                                        stb.AppendFormat("{0},", timeCovert.AddHours(timeCovert.Hour == 12 ? -12.0 : 0.0).ToString("yyyy-MM-dd HH:mm:ss"));
                                                    }
                                                }
                                                else
                                                {
                                                    stb.Append(",");
                                                }

                                            }
                                            else
                                            {
                                                if (!dt1.Rows[i][k].ToString().Contains(","))
                                                {
                                                    stb.AppendFormat("{0},", dt1.Rows[i][k].ToString());
                                                }
                                                else
                                                {
                                                    stb.Append(",");
                                                }
                                            }
                                        }
                                        if (usingPbxAll.Model == "P")
                                        {
                                            CommuInterface_GetOriginBillRecordEvent(stb.ToString());
                                        }
                                        lock (this.bufferPoolData) { bufferPoolData.Enqueue(stb.ToString()); }
                                    }
                                    if (dt1.Rows.Count > 0)
                                    {
                                        if (dt1.Rows[dt1.Rows.Count - 1]["datetime"] != null && dt1.Rows[dt1.Rows.Count - 1]["datetime"] != DBNull.Value)
                                        {
                                            string time = dt1.Rows[dt1.Rows.Count - 1]["datetime"].ToString();
                                            if (time.ToUpper().Contains("PM"))
                                            {
                                                DateTime timeCovert = Convert.ToDateTime(time.ToUpper().Replace(" PM", ""));
                                                if (timeCovert.Hour != 12)
                                                {
                                                    TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("P", timeCovert.AddHours(12.0).ToString("yyyy-MM-dd HH:mm:ss"));
                                                }
                                                else
                                                {
                                                    TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("P", timeCovert.ToString("yyyy-MM-dd HH:mm:ss"));
                                                }
                                            }
                                            else
                                            {
                                                DateTime timeCovert = Convert.ToDateTime(time.ToUpper().Replace(" AM", ""));
                                                TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("P", timeCovert.AddHours(timeCovert.Hour == 12 ? -12.0 : 0.0).ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region 翌星P
                        if (usingPbxAll != null && usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "P")
                        {
                            if (dataBase != null)
                            {
                                string ID = TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("19216861");
                                string sql = "";
                                if (!string.IsNullOrEmpty(ID))
                                {
                                    sql = string.Format("select * from cdr where id>{0} order by id", ID);
                                }
                                else
                                {
                                    sql = "select * from cdr order by id";
                                }

                                DataTable dt1 = dataBase.ExecuteQuery(sql, null, true);
                                if (dt1 != null)
                                {
                                    for (int i = 0; i < dt1.Rows.Count; i++)
                                    {
                                        stb = new StringBuilder();

                                        for (int k = 0; k < dt1.Columns.Count; k++)
                                        {
                                            if (dt1.Columns[k].ColumnName == "datetime")
                                            {
                                                if (dt1.Rows[i]["datetime"] != null && dt1.Rows[i]["datetime"] != DBNull.Value)
                                                {
                                                    string time =  dt1.Rows[i]["datetime"].ToString();
                                                    if (time.ToUpper().Contains("PM"))
                                                    {
                                                        DateTime timeCovert = Convert.ToDateTime(time.ToUpper().Replace(" PM", ""));
                                                        if (timeCovert.Hour != 12)
                                                        {
                                                            stb.AppendFormat("{0},", timeCovert.AddHours(12.0).ToString("yyyy-MM-dd HH:mm:ss"));
                                                        }
                                                        else
                                                        {
                                                            stb.AppendFormat("{0},", timeCovert.ToString("yyyy-MM-dd HH:mm:ss"));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DateTime timeCovert = Convert.ToDateTime(time.ToUpper().Replace(" AM", ""));
                                                        stb.AppendFormat("{0},", timeCovert.AddHours(timeCovert.Hour == 12 ? -12.0 : 0.0).ToString("yyyy-MM-dd HH:mm:ss"));
                                                    }
                                                }
                                                else
                                                {
                                                    stb.Append(",");
                                                }
                                                
                                            }
                                            else
                                            {
                                                if (!dt1.Rows[i][k].ToString().Contains(","))
                                                {
                                                    stb.AppendFormat("{0},", dt1.Rows[i][k].ToString());
                                                }
                                                else
                                                {
                                                    stb.Append(",");
                                                }
                                            }
                                        }
                                        CommuInterface_GetOriginBillRecordEvent(stb.ToString());
                                        lock (this.bufferPoolData) { bufferPoolData.Enqueue(stb.ToString()); }
                                    }
                                    if (dt1.Rows.Count > 0)
                                    {
                                        if (dt1.Rows[dt1.Rows.Count - 1]["id"] != null)
                                        {
                                            ID = dt1.Rows[dt1.Rows.Count - 1]["id"].ToString();
                                            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("19216861", ID);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region IPPBX
                        else if (usingPbxAll != null && usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "DB1")
                        {
                            if (dataBase != null)
                            {
                                string ID = TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("P");
                                string sql = "";
                                DateTime now = System.DateTime.Now;
                                DataTable dt1;
                                if (now.ToString("HH:mm:ss") == "01:00:00" || now.ToString("HH:mm:ss") == "01:00:01" || now.ToString("HH:mm:ss") == "01:00:02")
                                {
                                    string message = "";
                                    BLL.CallrecordManager bll1 = new BLL.CallrecordManager();
                                    string strCdr = "CallDate>='{0} 00:00:00' AND CallDate<='{1} 23:59:59'";
                                    bll1.Delete(string.Format(strCdr, DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd")), out message);
                                    string strWhererecord = "RecordDate>='{0} 00:00:00' AND RecordDate<='{1} 23:59:59'";
                                    string strWhere1 = string.Format(strWhererecord, DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"));
                                    new BLL.CalldayrecordManager().Delete(strWhere1, out message);
                                    new BLL.CallnumdayrecordManager().Delete(strWhere1, out message);
                                    new BLL.AreadayrecordManager().Delete(strWhere1, out message);
                                    new BLL.CallInOutRecordManager().Delete(strWhere1, out message);
                                    if (message.Length <= 0)
                                    {
                                        sql = "select * from cdr where " + strWhere1.Replace("RecordDate", "start_stamp");
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(ID))
                                    {
                                        sql = string.Format("select * from cdr where start_stamp>'{0}' order by start_stamp", ID);
                                    }
                                    else
                                    {
                                        sql = "select * from cdr order by start_stamp";
                                    }
                                }
                                dt1 = dataBase.ExecuteQuery(sql, null, true);
                                if (dt1 != null)
                                {
                                    for (int i = 0; i < dt1.Rows.Count; i++)
                                    {
                                        StringBuilder stb1 = new StringBuilder();

                                        for (int k = 0; k < dt1.Columns.Count; k++)
                                        {
                                            
                                                if (!dt1.Rows[i][k].ToString().Contains(","))
                                                {
                                                    stb1.AppendFormat("{0},", dt1.Rows[i][k].ToString());
                                                }
                                                else
                                                {
                                                    stb1.Append(",");
                                                }
                                            
                                        }
                                        lock (this.bufferPoolData) { bufferPoolData.Enqueue(stb1.ToString()); }
                                    }
                                    if (dt1.Rows.Count > 0)
                                    {
                                        if (dt1.Rows[dt1.Rows.Count - 1]["start_stamp"] != null)
                                        {
                                            string time = dt1.Rows[dt1.Rows.Count - 1]["start_stamp"].ToString();
                                            if (!string.IsNullOrEmpty(time))
                                            {
                                                DateTime timeCovert = Convert.ToDateTime(time);
                                                TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("P", timeCovert.ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region skypeforbusiness
                        else if (usingPbxAll != null && usingPbxAll.Brand == "Skype" && usingPbxAll.Model == "Bussiness")
                        {
                            string strwhere = "";
                            if (rcdID != "0")
                            {
                                strwhere = "where SessionIdTime>@rcdID";
                            }                            
                            strWhere = "select CONVERT(varchar(100), SessionIdTime, 25) as SessionIdTime,CONVERT(varchar(100), SessionEndTime, 25) as SessionEndTime,InviteTime,(select UserUri from Users where UserId=SessionDetails.User1Id) as User1Id,(select UserUri from Users where UserId=SessionDetails.User2Id) as User2Id from SessionDetails " + strwhere;

                            DataTable supplyauditDt = null;
                            if (partissql == "SqlServerData")
                            {                                
                                using (SqlConnection con = new SqlConnection(Conn))
                                {
                                    try
                                    {
                                        if (con.State == ConnectionState.Closed)
                                        {
                                            con.Open();
                                        }
                                        SqlCommand cmd = new SqlCommand(strWhere, con);
                                        if (rcdID != "0")
                                        {
                                            cmd.Parameters.AddWithValue("@rcdID", rcdID);
                                        }
                                        
                                        DataSet supplyauditDs = new DataSet();
                                        SqlDataAdapter supplyadapter = new SqlDataAdapter(cmd);
                                        supplyadapter.Fill(supplyauditDs);
                                        supplyauditDt = supplyauditDs.Tables[0];
                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriter.Log.Error("Skype 连接数据报错：" + ex.Message);
                                    }
                                }
                            }
                            else//MySQLData
                            {
                                strWhere = "select SessionIdTime,SessionEndTime,InviteTime,(select UserUri from Users where UserId=SessionDetails.User1Id) as User1Id,(select UserUri from Users where UserId=SessionDetails.User2Id) as User2Id from SessionDetails " + strwhere;
                                using (MySqlConnection con = new MySqlConnection(Conn))
                                {
                                    try
                                    {

                                        if (con.State == ConnectionState.Closed)
                                        {
                                            con.Open();
                                        }
                                        MySqlCommand cmd = new MySqlCommand(strWhere, con);
                                        if (rcdID != "0")
                                        {
                                            cmd.Parameters.AddWithValue("@rcdID", rcdID);
                                        }
                                        DataSet supplyauditDs = new DataSet();
                                        MySqlDataAdapter supplyadapter = new MySqlDataAdapter(cmd);
                                        supplyadapter.Fill(supplyauditDs);
                                        supplyauditDt = supplyauditDs.Tables[0];
                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriter.Log.Error("Skype 连接数据报错：" + ex.Message);
                                    }
                                }
                            }
                            if (supplyauditDt != null && supplyauditDt.Rows.Count > 0)
                            {
                                for (int i = 0; i < supplyauditDt.Rows.Count; i++)
                                {
                                    DateTime time;
                                    string SessionIdTime = "", SessionEndTime = "", InviteTime = "", User1Id = "", User2Id = "", calltype = "inter";
                                    if (supplyauditDt.Rows[i]["SessionIdTime"] != null && DateTime.TryParse(supplyauditDt.Rows[i]["SessionIdTime"].ToString(), out time))
                                    {
                                        SessionIdTime = time.AddHours(8.0).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    if (supplyauditDt.Rows[i]["SessionEndTime"] != null && DateTime.TryParse(supplyauditDt.Rows[i]["SessionEndTime"].ToString(), out time))
                                    {
                                        SessionEndTime = time.AddHours(8.0).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    if (supplyauditDt.Rows[i]["InviteTime"] != null && DateTime.TryParse(supplyauditDt.Rows[i]["InviteTime"].ToString(), out time))
                                    {
                                        InviteTime = time.AddHours(8.0).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    if (supplyauditDt.Rows[i]["User1Id"] != null)
                                    {
                                        User1Id = supplyauditDt.Rows[i]["User1Id"].ToString();
                                        if (User1Id.Contains("@"))
                                        {
                                            User1Id = User1Id.Substring(0,User1Id.IndexOf('@'));
                                        }
                                        if (User1Id.Contains(";"))
                                        {
                                            User1Id = User1Id.Substring(0, User1Id.IndexOf(';'));

                                        }
                                    }
                                    if (supplyauditDt.Rows[i]["User2Id"] != null)
                                    {
                                        User2Id = supplyauditDt.Rows[i]["User2Id"].ToString();                                       
                                        if (User2Id.Contains("@"))
                                        {
                                            User2Id = User2Id.Substring(0, User2Id.IndexOf('@'));
                                        }
                                        if (User2Id.Contains(";"))
                                        {
                                            User2Id = User2Id.Substring(0, User2Id.IndexOf(';'));

                                        }
                                    }
                                    if (isExists(User1Id.Replace("anonymous", "0")) && !isExists(User2Id.Replace("anonymous", "0")))
                                    {
                                        calltype = "outgoing";
                                    }                                    
                                    else if (!isExists(User1Id.Replace("anonymous", "0")) && isExists(User2Id.Replace("anonymous", "0")))
                                    {
                                        calltype = "incoming";
                                    }
                                    lock (this.bufferPoolData) { bufferPoolData.Enqueue(string.Format("{0}|{1}|{2}|{3}|{4}|", InviteTime, SessionEndTime, User1Id.Replace("anonymous", "0"), User2Id.Replace("anonymous", "0"), calltype)); }
                                }
                                if (supplyauditDt.Rows[supplyauditDt.Rows.Count - 1]["SessionIdTime"] != null)
                                {
                                    rcdID = supplyauditDt.Rows[supplyauditDt.Rows.Count - 1]["SessionIdTime"].ToString();
                                    TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.SetConfigValue("rcdID", rcdID);
                                }
                            }
                        }
                        #endregion
                     }
               }
               catch (Exception ex)
               {
               }
            }
            while (true);
        }

        public bool isExists(string str)
        {
            return Regex.Matches(str, "[a-zA-Z]").Count > 0;
        }

        public void StartTimerData(Object obj)
        {
            timerPrebufferPoolData = new System.Threading.Timer(new System.Threading.TimerCallback(PrebufferPoolData), obj, 0, 300);
        }

        private void PrebufferPoolData(Object obj)
        {
            lock (this.bufferPoolData)
            {
                if (this.bufferPoolData.Count > 0)
                {
                    if (usingPbxAll != null)
                    {
                        string sTemp = this.bufferPoolData.Dequeue();
                        usingPbxAll.PbxInterface.ProcessOriginRecord(sTemp);
                        LogOriginRecord(usingPbxAll.Brand, usingPbxAll.Model, 1, sTemp);
                    }
                }
            }
        }

        private void LogOriginRecord(string brand, string model, int id, string obj)
        {
            LogWriteFunc_New("", obj, string.Format("{0}_{1}", brand, model));
        }
        #endregion


        #region 写文件

        public void LogWriteFunc_New(string name, string str, string pathName)
        {
#if DEBUG
            Debug.WriteLine(str);
#endif
            try
            {
                string strFilePath = GetFilePath_New(pathName);

                string strFileName = string.Format("{0}{1}.txt", name, System.DateTime.Now.ToString("yyyy-MM-dd"));
                Write_New(strFilePath, strFileName, str);
            }
            catch
            {

            }
        }

        public string GetFilePath_New(string pathName)
        {
            try
            {
                string strFilePath = string.Empty;

                strFilePath = System.IO.Path.Combine(
                    AppDomain.CurrentDomain.BaseDirectory,
                    string.Format("Log\\{0}", pathName));

                DirectoryInfo dir = new DirectoryInfo(strFilePath);

                if (!dir.Exists)
                {
                    dir.Create();
                }

                return strFilePath;
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// LOG写入
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileName">文件名</param>
        public void Write_New(string filePath, string fileName, string str)
        {
            try
            {
                using (StreamWriter w = new StreamWriter(filePath + "\\" + fileName, true))//参数为true，则表示写入方式为追加
                {
                    w.WriteLine(str);
                    w.Close();
                    w.Dispose();
                }
            }
            catch
            {

            }
        }

        #endregion 

    }
}
