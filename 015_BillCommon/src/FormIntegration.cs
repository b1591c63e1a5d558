/*
 * Edits the program's integration settings: the call-recording database link, WeChat push options,
 * a central host upload connection, PBX connection and extension rules, the SMS balance display
 * and the communication-method panels. Each save handler copies control values into a model or
 * AppConfig object and passes it to one of the manager fields, which return 0 on success.
 * Switching tabs loads stored values back into the controls: index 4 fetches the SMS balance over
 * HTTP, and index 7 fills the recording fields from the row marked as started. The PBX save also
 * replaces shared static objects on FormMain (listener, PBX controller, current brand and mode),
 * so its effects outlast the form.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using SafeNetAuthorized;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BillCommon.WeChatWebService;
using MySql.Data.MySqlClient;

namespace BillCommon
{
	public partial class FormIntegration : Form
	{
		/// <summary>
		/// Set by btnSaveRegulate_Click to the first output-integration row with State 1, or left
		/// null when there is none. Because it is public and static, the value stays after the form
		/// closes and any code can read it.
		/// </summary>
		public static Outputintegration outputintegration = null;

		/// <summary>
		/// Builds a Recordintegration from the recording tab and saves it under the selected brand
		/// name. The database-type numbers chosen below (MySQL 0, SQL Server 1, Access 2, Paradox
		/// 3, anything else 4) are read back as cbDataBaseType.SelectedIndex when loading, so the
		/// order of the combo items has to match this mapping.
		/// </summary>
		private void btnRecordSave_Click(object sender, EventArgs e)
		{
			Recordintegration recordintegration = new Recordintegration();
			if (this.cbDataBaseType.Text == "MySQL")
			{
				recordintegration.DataBaseType = 0;
			}
			else if (this.cbDataBaseType.Text == "SQL Server")
			{
				recordintegration.DataBaseType = 1;
			}
			else if (this.cbDataBaseType.Text == "Access")
			{
				recordintegration.DataBaseType = 2;
			}
			else if (this.cbDataBaseType.Text == "Paradox")
			{
				recordintegration.DataBaseType = 3;
			}
			else
			{
				recordintegration.DataBaseType = 4;
			}
			recordintegration.BrandName = this.cboBrand.SelectedItem.ToString();
			recordintegration.DataBaseAddress = this.txtDataBaseAddress.Text;
			recordintegration.Port = Convert.ToInt32(this.nuPort.Value);
			recordintegration.UserName = this.txtUserName.Text;
			recordintegration.PassWord = this.txtPassWord.Text;
			recordintegration.DataBaseName = this.txtDataBaseName.Text;
			// 0 means the single radio button is checked and 1 means it is not; the loaders set
			// rdoZDY when the value is 1.
			recordintegration.RelationShipType = (this.rdoSingle.Checked ? 0 : 1);
			recordintegration.TableNameField = this.txtTableNameField.Text;
			recordintegration.CallDateField = this.txtCallDateField.Text;
			recordintegration.StartTimeField = this.txtStartTimeField.Text;
			recordintegration.EndTimeField = this.txtEndTimeField.Text;
			recordintegration.CallTimeField = this.txtCallTimeField.Text;
			recordintegration.ExtensionNumField = this.txtExtensionNumField.Text;
			recordintegration.TrunkNumField = this.txtTrunkNumField.Text;
			recordintegration.CallDirectionField = this.txtCallDirectionField.Text;
			recordintegration.TelephoneNumberField = this.txtTelephoneNumberField.Text;
			recordintegration.CallNumberField = this.txtCallNumberField.Text;
			recordintegration.CalledNumberField = this.txtCalledNumberField.Text;
			recordintegration.SavePathField = this.txtSavePathField.Text;
			recordintegration.FileNameField = this.txtFileNameField.Text;
			recordintegration.QuerySentence = this.txtQuerySentence.Text;
			recordintegration.URLPath = this.txtURLPath.Text;
			// Stored as the text of the decimal. The loaders read it back with int.Parse, so the
			// saved text has to be a whole number.
			recordintegration.TimeBoundValue = this.nudTimeBoundValue.Value.ToString();
			recordintegration.IsStart = (this.chkEnableRecord.Checked ? 1 : 0);
			string ErrorMessage = "";
			int num = -1;
			// A non-empty BrandName from this lookup means a row for the brand already exists, so
			// the code updates it; otherwise it inserts a new row.
			object obj = this.recordintegrationManager.GetObject("BrandName", "BrandName='" + this.cboBrand.SelectedItem?.ToString() + "'");
			// Runs before the update or add, so the new row's IsStart is written last. Its
			// ErrorMessage is overwritten by the call that follows.
			this.recordintegrationManager.UpdateIsStart(out ErrorMessage);
			if (obj != null && obj.ToString().Length > 0)
			{
				num = this.recordintegrationManager.Update(recordintegration, out ErrorMessage);
			}
			else
			{
				num = this.recordintegrationManager.Add(recordintegration, out ErrorMessage);
			}
			// Any non-zero return from Update or Add is reported as a failure.
			if (num != 0)
			{
				MessageClass.ShowMessages("保存失败");
			}
			else
			{
				MessageClass.ShowMessages("保存成功");
			}
		}

		/// <summary>
		/// Saves WeChat push settings. At least one of the four push options must be checked. The
		/// company is first registered through the web service, and the ID it returns becomes the
		/// CompanyID of the single local record written afterwards.
		/// </summary>
		private void btnWeiXinSave_Click(object sender, EventArgs e)
		{
			if (!this.chkMissCall.Checked && !this.chkCallOut.Checked && !this.chkCallIn.Checked && !this.chkWeixinWarning.Checked)
			{
				MessageClass.ShowWaringMessages("推送参数不能为空");
				return;
			}
			string ErrorMessage = string.Empty;
			WebService webService = new WebService();
			BillCommon.WeChatWebService.CompanyWeChatSet companyWeChatSet = new BillCommon.WeChatWebService.CompanyWeChatSet();
			WeiXinIntegration weiXinIntegration = new WeiXinIntegration();
			// When the ID box is empty, CompanyID keeps its default. Text that is not a number
			// makes int.Parse throw a FormatException, which this handler does not catch.
			if (txtCompanyID.Text.Length > 0)
			{
				companyWeChatSet.CompanyID = int.Parse(txtCompanyID.Text.Trim());
			}
			companyWeChatSet.CompanyName = txtCompanyName.Text;
			int returnValue = webService.AddCompanyInfo(companyWeChatSet, out ErrorMessage);
			// A non-empty ErrorMessage from the service stops the save before anything local is
			// changed.
			if (!string.IsNullOrEmpty(ErrorMessage))
			{
				MessageClass.ShowWaringMessages("保存失败");
				GS.LogLib.LogWriter.Log.Error("微信集成保存失败，原因是：" + ErrorMessage);
				return;
			}
			weiXinIntegration.CompanyID = returnValue;
			weiXinIntegration.CompanyName = txtCompanyName.Text;
			weiXinIntegration.IsCallOut = (this.chkCallOut.Checked ? 1 : 0);
			weiXinIntegration.IsCallIn = (this.chkCallIn.Checked ? 1 : 0);
			weiXinIntegration.IsMissCall = (this.chkMissCall.Checked ? 1 : 0);
			weiXinIntegration.IsStart = (this.chkWX.Checked ? 1 : 0);
			weiXinIntegration.IsWarning = (this.chkWeixinWarning.Checked ? 1 : 0);
			// Delete with an empty condition runs before Add. Because ErrorMessage is overwritten,
			// the check below reflects only the result of Add.
			weixinintegrationManager.Delete("", out ErrorMessage);
			weixinintegrationManager.Add(weiXinIntegration, out ErrorMessage);

			if (!string.IsNullOrEmpty(ErrorMessage))
			{
				MessageClass.ShowWaringMessages("保存失败");
				GS.LogLib.LogWriter.Log.Error("微信集成保存失败，原因是：" + ErrorMessage);
			}
			else
			{
				// Writes the service-issued ID back into the box, so the next save sends it to
				// AddCompanyInfo.
				txtCompanyID.Text = weiXinIntegration.CompanyID.ToString();
				MessageClass.ShowWaringMessages("保存成功");
			}
		}

		/// <summary>
		/// Draws random IDs until GetObject finds no row with that id, then returns it. Random.Next
		/// excludes its upper bound, so IDs range from 100000 to 999998; for example, if 123456 is
		/// taken, the loop simply draws again. Any exception is rethrown as a plain Exception that
		/// carries only the message.
		/// </summary>
		private int GetCompanyId()
		{
			try
			{
				Random random = new Random();
				int id;
				while (true)
				{
					id = random.Next(100000, 999999);
					object @object = weixinintegrationManager.GetObject("companyId", "id=" + id);
					if (@object == null)
						break;
				}
				return id;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

        /// <summary>
        /// Chooses the balance URL by message type: the literal type reads config key MMsgURL and
        /// every other type reads MsgURL. It then posts the account name and password as a form
        /// body and returns the raw response text.
        /// </summary>
        private string GetBlanace(string msgType, string apName, string apPassword)
        {
            string url;
            if (msgType == "营销短信业务")
                url = CommMethod.GetConfigValue("MMsgURL");
            else
                url = CommMethod.GetConfigValue("MsgURL");
			return PostWebRequest(url, string.Format("apName={0}&apPassword={1}", apName, apPassword), Encoding.UTF8);
        }

		/// <summary>
		/// Posts paramData as an application/x-www-form-urlencoded body and returns the response
		/// body. On any exception it shows a message box and returns an empty string, so callers
		/// have to handle "" as the failure result.
		/// </summary>
		private string PostWebRequest(string postUrl, string paramData, Encoding dataEncode)
		{
			string result = string.Empty;
			try
			{
				byte[] bytes = dataEncode.GetBytes(paramData);
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				// ContentLength is the byte count after encoding, not the character count; in
				// UTF-8, two CJK characters take 6 bytes.
				httpWebRequest.ContentLength = bytes.Length;
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				// The response is decoded with Encoding.Default rather than the request encoding.
				StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
				result = streamReader.ReadToEnd();
				streamReader.Close();
				httpWebResponse.Close();
				requestStream.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Loads data for the tab being opened. Tab 4 refreshes the SMS balance and tab 7 fills the
		/// recording-integration controls; other indexes do nothing here.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 4)
			{
				LoadData();
				try
				{
					// The balance is fetched only when SMS is enabled and a user name is entered.
					if (chkOpenMsg.Checked && txtMsgUName.Text.Trim().Length > 0)
					{
						// This message type answers with XML, and the balance is read from
						// response/balance/value. When that node is missing, the balance box keeps
						// its old text.
						if (cboMsgType.SelectedItem.ToString() == "行业短信业务")
						{
							XmlDocument xmlDocument = new XmlDocument();
							xmlDocument.LoadXml(GetBlanace(cboMsgType.SelectedItem.ToString(), txtMsgUName.Text, txtMsgUPwd.Text));
							XmlNode xmlNode = xmlDocument.SelectSingleNode("response/balance/value");
							if (xmlNode != null)
							{
								txtMsgBalance.Text = xmlNode.InnerText;
							}
						}
						else
						{
							string blanace = GetBlanace(cboMsgType.SelectedItem.ToString(), txtMsgUName.Text, txtMsgUPwd.Text);
							if (!string.IsNullOrEmpty(blanace))
							{
								// Plain-text answers have the literal prefix and any semicolons
								// removed; for example, "剩余金额为12.5;" becomes "12.5".
								txtMsgBalance.Text = blanace.Replace("剩余金额为", "").Replace(";", "");
							}
						}
					}
				}
				catch
				{
				}
			}
			else if (tabControl1.SelectedIndex == 7)
			{
				// Sets a default brand first. Any row with IsStart 1 then overrides it, and if
				// several rows are started, the last one in the list wins.
				cboBrand.SelectedItem = "迅时";
				List<Recordintegration> modelList = recordintegrationManager.GetModelList("");
				if (modelList != null && modelList.Count > 0)
				{
					foreach (Recordintegration item in modelList)
					{
						if (item.IsStart == 1)
						{
							chkEnableRecord.Checked = true;
							// FindString returns the first item that starts with the brand text,
							// or -1, which clears the selection.
							cboBrand.SelectedIndex = cboBrand.FindString(item.BrandName);
							// DataBaseType is used directly as an index, relying on the save
							// mapping in btnRecordSave_Click.
							cbDataBaseType.SelectedIndex = item.DataBaseType;
							txtDataBaseAddress.Text = item.DataBaseAddress;
							// Throws ArgumentOutOfRangeException if the stored port is outside the
							// control's Minimum and Maximum.
							nuPort.Value = item.Port;
							txtUserName.Text = item.UserName;
							txtPassWord.Text = item.PassWord;
							txtDataBaseName.Text = item.DataBaseName;
							rdoSingle.Checked = ((item.RelationShipType == 0) ? true : false);
							rdoZDY.Checked = ((item.RelationShipType == 1) ? true : false);
							txtTableNameField.Text = item.TableNameField;
							txtCallDateField.Text = item.CallDateField;
							txtStartTimeField.Text = item.StartTimeField;
							txtEndTimeField.Text = item.EndTimeField;
							txtCallTimeField.Text = item.CallTimeField;
							txtExtensionNumField.Text = item.ExtensionNumField;
							txtTrunkNumField.Text = item.TrunkNumField;
							txtCallDirectionField.Text = item.CallDirectionField;
							txtTelephoneNumberField.Text = item.TelephoneNumberField;
							txtCallNumberField.Text = item.CallNumberField;
							txtCalledNumberField.Text = item.CalledNumberField;
							txtSavePathField.Text = item.SavePathField;
							txtFileNameField.Text = item.FileNameField;
							txtQuerySentence.Text = item.QuerySentence;
							txtURLPath.Text = item.URLPath;
							nudTimeBoundValue.Value = int.Parse(item.TimeBoundValue);
						}
					}
					// This loop only ever sets the checkbox to true. When no row is started, the
					// handler is called directly so the controls take the unchecked state.
					if (!chkEnableRecord.Checked)
					{
						chkEnableRecord_CheckedChanged(sender, e);
					}
				}
				else
				{
					// When there are no rows at all, the controls on tabPage1 are switched to
					// match the checkbox state.
					CommMethod.ControlState(tabPage1.Controls, chkEnableRecord.Checked, new UserControl[0]);
				}
				btnRecordSave.Enabled = true;
			}
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			AdminManager adminManager = new AdminManager();
			// The connection string is built from the database type text and the form fields, and
			// is then tested against the same type shown in the combo.
			string connString = adminManager.GetConnString(cbDataBaseType.Text, txtDataBaseAddress.Text, txtDataBaseName.Text, txtUserName.Text, txtPassWord.Text, nuPort.Value.ToString());
			if (ConnectionTest(connString))
			{
				MessageClass.ShowMessages("连接成功");
			}
			else
			{
				MessageClass.ShowMessages("连接失败");
			}
		}

		/// <summary>
		/// Tests connStr with the provider chosen by cbDataBaseType.Text. The directory-based type
		/// treats connStr as a folder path and succeeds if Directory.GetFiles does not throw. The
		/// other types succeed if Open does not throw, and any exception gives false. Any unmatched
		/// text, MySQL included, goes to the MySQL branch.
		/// </summary>
		private bool ConnectionTest(string connStr)
		{
			switch (cbDataBaseType.Text)
			{
				case "Other-TangXin":
					try
					{
						string[] files = Directory.GetFiles(connStr);
						return true;
					}
					catch (Exception)
					{
						// Leaving the switch after the catch reaches the final return false.
						break;
					}
				case "Access":
					{
						OleDbConnection oleDbConnection = new OleDbConnection(connStr);
						OleDbCommand oleDbCommand = new OleDbCommand();
						if (oleDbConnection.State == ConnectionState.Closed)
						{
							oleDbCommand.Connection = oleDbConnection;
							try
							{
								oleDbConnection.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
				case "Paradox":
					{
						OdbcConnection odbcConnection = new OdbcConnection(connStr);
						OdbcCommand odbcCommand = new OdbcCommand();
						if (odbcConnection.State == ConnectionState.Closed)
						{
							odbcCommand.Connection = odbcConnection;
							try
							{
								odbcConnection.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
				case "SQL Server":
					{
						SqlConnection sqlConnection2 = new SqlConnection(connStr);
						SqlCommand sqlCommand2 = new SqlCommand();
						if (sqlConnection2.State == ConnectionState.Closed)
						{
							sqlCommand2.Connection = sqlConnection2;
							try
							{
								sqlConnection2.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
				default:
					{
						MySqlConnection mySqlConnection = new MySqlConnection(connStr);
						MySqlCommand mySqlCommand = new MySqlCommand();
						if (mySqlConnection.State == ConnectionState.Closed)
						{
							mySqlCommand.Connection = mySqlConnection;
							try
							{
								mySqlConnection.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Same tests as the overload above, but the type comes from the caller instead of the
		/// combo. button1_Click uses it to force the SQL Server branch.
		/// </summary>
		private bool ConnectionTest(string DataBaseType, string connStr)
		{ 
			switch (DataBaseType)
			{
				case "Other-TangXin":
					try
					{
						string[] files = Directory.GetFiles(connStr);
						return true;
					}
					catch (Exception)
					{
						break;
					}
				case "Access":
					{
						OleDbConnection oleDbConnection = new OleDbConnection(connStr);
						OleDbCommand oleDbCommand = new OleDbCommand();
						if (oleDbConnection.State == ConnectionState.Closed)
						{
							oleDbCommand.Connection = oleDbConnection;
							try
							{
								oleDbConnection.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
				case "Paradox":
					{
						OdbcConnection odbcConnection = new OdbcConnection(connStr);
						OdbcCommand odbcCommand = new OdbcCommand();
						if (odbcConnection.State == ConnectionState.Closed)
						{
							odbcCommand.Connection = odbcConnection;
							try
							{
								odbcConnection.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
				case "SQL Server":
					{
						SqlConnection sqlConnection2 = new SqlConnection(connStr);
						SqlCommand sqlCommand2 = new SqlCommand();
						if (sqlConnection2.State == ConnectionState.Closed)
						{
							sqlCommand2.Connection = sqlConnection2;
							try
							{
								sqlConnection2.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
				default:
					{
						MySqlConnection mySqlConnection = new MySqlConnection(connStr);
						MySqlCommand mySqlCommand = new MySqlCommand();
						if (mySqlConnection.State == ConnectionState.Closed)
						{
							mySqlCommand.Connection = mySqlConnection;
							try
							{
								mySqlConnection.Open();
								return true;
							}
							catch (Exception)
							{
								return false;
							}
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Saves two settings: ISUploadHost as "true" or "false" from the checkbox, and
		/// HostConnection as a SQL Server style string.
		/// </summary>
		private void btnConcentrationSave_Click(object sender, EventArgs e)
		{
			string value = "false";
			string value2 = "server=;database=;uid=;pwd=";
			if (this.cbConcentration.Checked)
			{
				value = "true";
			}
			value2 = $"server={this.txtIPAddressC.Text},{this.nudPortC.Value};database={this.txtDatabaseNameC.Text};uid={this.txtUserNameC.Text};pwd={this.txtPassWordC.Text}";
			string ErrorMessage = "";
			AppConfig appConfig = new AppConfig();
			appConfig.ItemKey = "ISUploadHost";
			appConfig.ItemValue = value;
			AppConfig appConfig2 = new AppConfig();
			appConfig2.ItemKey = "HostConnection";
			appConfig2.ItemValue = value2;
			// Because of &&, HostConnection is written only if the ISUploadHost update returned 0;
			// a failed first update leaves HostConnection unchanged.
			if (this.appConfigManager.Update(appConfig, out ErrorMessage) == 0 && this.appConfigManager.Update(appConfig2, out ErrorMessage) == 0)
			{
				MessageClass.ShowMessages("保存成功");
			}
			else
			{
				MessageClass.ShowMessages("保存失败");
			}
		}

		private void cbConcentration_CheckedChanged(object sender, EventArgs e)
		{
			this.panel8.Enabled = this.cbConcentration.Checked;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			AdminManager adminManager = new AdminManager();
			// GetConnString receives "SqlServerData" as its type text, while the test below is
			// forced to the SQL Server provider.
			string connString = adminManager.GetConnString("SqlServerData", txtIPAddressC.Text, txtDatabaseNameC.Text, txtUserNameC.Text, txtPassWordC.Text, nudPortC.Value.ToString());
			if (ConnectionTest("SQL Server", connString))
			{
				MessageClass.ShowMessages("连接成功");
			}
			else
			{
				MessageClass.ShowMessages("连接失败");
			}
		}

		/// <summary>
		/// Saves the PBX connection, extension rules, default grade and related options. It refuses
		/// to save while an output integration has State 1, then may start or connect a PBX link
		/// depending on the chosen brand and mode.
		/// </summary>
		private void btnSaveRegulate_Click(object sender, EventArgs e)
		{
			string value = "false";
			// The interpolation produces the filter "State=1 and (State=1)".
			List<Outputintegration> modelList = outputintegrationManager.GetModelList($"State={1} and (State=1)");
			if (modelList != null && modelList.Count >= 1)
			{
				outputintegration = modelList[0];
				if (outputintegration != null && outputintegration.State == 1)
				{
					value = "true";
				}
			}
			if (value == "true")
			{
				MessageClass.ShowMessages("酒店中间件已启用");
				return;
			}
			if (cboBrands.Text == "迅时")
			{
				// A '|'-separated address list is counted against FormMain._BranchNum; for
				// example, "a|b|c" with _BranchNum "2" gives 3 > 2 and the save is rejected. If
				// _BranchNum is not a number, num stays 0, so any list containing '|' is rejected.
				// A single address is never counted.
				if (txtPBXAddress.Text.Contains("|"))
				{
					int num = 0;
					int.TryParse(FormMain._BranchNum, out num);
					string[] array = txtPBXAddress.Text.Split('|');
					if (array.Length > num)
					{
						MessageClass.ShowMessages("保存失败 已达到授权数量限制");
						return;
					}
				}
			}
			string ErrorMessage = "";
			AppConfig appConfig = new AppConfig();
			appConfig.ItemKey = "ExtensionRegulate";
			appConfig.ItemValue = $"{txtINTERIORWIRING.Text},{txtLOCAL.Text},{txtINTERNAL.Text},{txtINTERNATIONAL.Text},{txtBAN.Text}";
			// Updated in memory before any database write, so it keeps the new rules even if an
			// Update below fails.
			CommPBXISDowngrade.strRegulate = appConfig.ItemValue;
			AppConfig appConfig2 = new AppConfig();
			appConfig2.ItemKey = "PBXConnection";
			appConfig2.ItemValue = $"{txtPBXAddress.Text},{nudPBXPort.Value},{txtPBXUserName.Text},{txtPBXPassWord.Text}";
			AppConfig appConfig3 = new AppConfig();
			appConfig3.ItemKey = "DefaultGrade";
			appConfig3.ItemValue = cbDefaultGrade.Text;
			AppConfig appConfig4 = new AppConfig();
			appConfig4.ItemKey = "IsTFJ";
			appConfig4.ItemValue = ((cbTFJ.Checked) ? "true" : "false");
			// The four updates stop at the first non-zero result; updates made before it stay
			// saved.
			if (appConfigManager.Update(appConfig, out ErrorMessage) == 0 && appConfigManager.Update(appConfig2, out ErrorMessage) == 0 && appConfigManager.Update(appConfig3, out ErrorMessage) == 0 && appConfigManager.Update(appConfig4, out ErrorMessage) == 0)
			{
				int.TryParse(nudPBXPort.Value.ToString(), out int result);
				if (cboBrands.Text == "Galdevia" && cboModes.Text == "CM")
				{
					// For Galdevia CM the program listens on the port itself. The listener is created
					// once and restarted only when the port differs from PortCM.
					if (FormMain.asyncTcpServer == null)
					{
						FormMain.asyncTcpServer = new BillCommon.AsyncTcpServer();
						FormMain.asyncTcpServer.StartListen(result);
					}
					else if (PortCM != result)
					{
						FormMain.asyncTcpServer.Dispose();
						FormMain.asyncTcpServer.StartListen(result);
					}
				}
				else if (!CommMethod.isAsyncTcpClient(cboBrands.Text, cboModes.Text))
				{
					if (cboBrands.Text == "Toshiba")
					{
						string text = txtPBXAddress.Text;
						int.TryParse(nudPBXPort.Value.ToString(), out int port);
						// Both template files are taken from the PBXTemplate folder under the
						// application's startup path.
						string filePathName = Application.StartupPath + "\\PBXTemplate\\ChangeExtLevel.txt";
						string filePathName2 = Application.StartupPath + "\\PBXTemplate\\ChangeExtName.txt";
						// A return of 1 from either call counts as failure and drops ctrlPBX; a later
						// save makes a new one. With ||, ConnectPBX is not tried when Init already
						// returned 1.
						if (FormMain.ctrlPBX == null)
						{
							FormMain.ctrlPBX = new ControlPBX();
						}
						if (FormMain.ctrlPBX.Init(filePathName, filePathName2) == 1 || FormMain.ctrlPBX.ConnectPBX(text, port, CommMethod.GetConfigValue("WGIPAddress")) == 1)
						{
							FormMain.ctrlPBX = null;
						}
					}
					else if (cboBrands.Text == "Alcatel" && (cboModes.Text == "OXO" || cboModes.Text == "OXE"))
					{
						// For these two modes, the TCP client is loaded on FormMain using the mode
						// text.
						FormMain.loadTCPClient(cboModes.Text);
					}
				}
				AppConfig appConfig5 = new AppConfig();
				appConfig5.ItemKey = "TFJPBXBrand";
				appConfig5.ItemValue = cboBrands.Text;
				AppConfig appConfig6 = new AppConfig();
				appConfig6.ItemKey = "TFJPBXMode";
				appConfig6.ItemValue = cboModes.Text;
				// The results of these two updates are not checked; the success message is shown
				// regardless.
				appConfigManager.Update(appConfig5, out ErrorMessage);
				appConfigManager.Update(appConfig6, out ErrorMessage);
				// A fresh Usingpbx replaces the shared object, so code reading FormMain.upUsingPBX
				// sees the new brand and mode.
				FormMain.upUsingPBX = new Usingpbx();
				FormMain.upUsingPBX.Brand = cboBrands.Text;
				FormMain.upUsingPBX.Mode = cboModes.Text;
				MessageClass.ShowMessages("保存成功");
			}
			else
			{
				MessageClass.ShowMessages("保存失败");
			}
		}

		/// <summary>
		/// Refills the recording controls for the newly selected brand. Every brand except the
		/// literal enables the three group boxes and loads the first stored row, or resets the
		/// fields when none exists. The literal brand disables those boxes and uses only the URL
		/// path. QuerySentence is not touched in either case.
		/// </summary>
		private void cboBrand_SelectedIndexChanged(object sender, EventArgs e)
		{
			List<Recordintegration> recordintegrations = recordintegrationManager.GetModelList("BrandName='" + cboBrand.SelectedItem.ToString() + "'");
			if (cboBrand.Text != "迅时")
			{
				groupBox5.Enabled = true;
				groupBox6.Enabled = true;
				groupBox8.Enabled = true;
				if (recordintegrations.Count > 0)
				{
					Recordintegration recordintegration = recordintegrations[0];
					// Relies on the same index mapping that btnRecordSave_Click uses when it saves
					// DataBaseType.
					cbDataBaseType.SelectedIndex = recordintegration.DataBaseType;
					txtDataBaseAddress.Text = recordintegration.DataBaseAddress;
					txtDataBaseName.Text = recordintegration.DataBaseName;
					nuPort.Value = recordintegration.Port;
					txtUserName.Text = recordintegration.UserName;
					txtPassWord.Text = recordintegration.PassWord;
					txtDataBaseName.Text = recordintegration.DataBaseName;
					if (recordintegration.RelationShipType == 0)
					{
						rdoSingle.Checked = true;
					}
					else
					{
						rdoZDY.Checked = true;
					}
					txtTableNameField.Text = recordintegration.TableNameField;
					txtCallDateField.Text = recordintegration.CallDateField;
					txtStartTimeField.Text = recordintegration.StartTimeField;
					txtEndTimeField.Text = recordintegration.EndTimeField;
					txtCallTimeField.Text = recordintegration.CallTimeField;
					txtExtensionNumField.Text = recordintegration.ExtensionNumField;
					txtTrunkNumField.Text = recordintegration.TrunkNumField;
					txtCallDirectionField.Text = recordintegration.CallDirectionField;
					txtTelephoneNumberField.Text = recordintegration.TelephoneNumberField;
					txtCallNumberField.Text = recordintegration.CallNumberField;
					txtCalledNumberField.Text = recordintegration.CalledNumberField;
					txtFileNameField.Text = recordintegration.FileNameField;
					txtFileNameField.Text = recordintegration.FileNameField;
					txtURLPath.Text = recordintegration.URLPath;
					// The save-path field is always cleared here, even when a stored row has a
					// value.
					txtSavePathField.Text = "";
					// int.Parse throws if the stored TimeBoundValue is not a whole number.
					nudTimeBoundValue.Value = int.Parse(recordintegration.TimeBoundValue);
				}
				else
				{
					cbDataBaseType.SelectedIndex = 0;
					txtDataBaseAddress.Text = "";
					txtDataBaseName.Text = "";
					nuPort.Value = 0m;
					txtUserName.Text = "";
					txtPassWord.Text = "";
					txtDataBaseName.Text = "";
					rdoSingle.Checked = true;
					txtTableNameField.Text = "";
					txtCallDateField.Text = "";
					txtStartTimeField.Text = "";
					txtEndTimeField.Text = "";
					txtCallTimeField.Text = "";
					txtExtensionNumField.Text = "";
					txtTrunkNumField.Text = "";
					txtCallDirectionField.Text = "";
					txtTelephoneNumberField.Text = "";
					txtCallNumberField.Text = "";
					txtCalledNumberField.Text = "";
					txtFileNameField.Text = "";
					txtFileNameField.Text = "";
					txtURLPath.Text = "";
					txtSavePathField.Text = "";
					nudTimeBoundValue.Value = 0m;
				}
				return;
			}
			groupBox5.Enabled = false;
			groupBox6.Enabled = false;
			groupBox8.Enabled = false;
			txtURLPath.Text = "";

			if (recordintegrations.Count > 0)
			{
				Recordintegration recordintegration = recordintegrations[0];
				if (recordintegration != null)
				{
					txtURLPath.Text = recordintegration.URLPath;
				}
			}
			else
			{
				// When the literal brand has no stored row, the URL box gets this template with a
				// placeholder host.
				txtURLPath.Text = "http://XXX/mcc/Recorder";
			}
		}

		/// <summary>
		/// Shows only the panel that matches the selected communication method: serial port,
		/// network port or file. Unknown text leaves all three hidden. The file method also
		/// disables and clears the in/out, wake and cbFTMNB options. The license checks at the end
		/// can only disable controls, so an unlicensed option stays off even when the method branch
		/// has just enabled it.
		/// </summary>
		private void cbCommMethod_SelectedIndexChanged(object sender, EventArgs e)
		{
			panCOM.Visible = false;
			panFile.Visible = false;
			panUDP.Visible = false;
			if (cbCommMethod.Text == "串口")
			{
				panCOM.Visible = true;
				cbInOut.Enabled = true;
				cbWake.Enabled = true;
				cbFTMNB.Enabled = true;
			}
			else if (cbCommMethod.Text == "网口")
			{
				panUDP.Visible = true;
				cbInOut.Enabled = true;
				cbWake.Enabled = true;
				cbFTMNB.Enabled = true;
			}
			else if (cbCommMethod.Text == "文件")
			{
				panFile.Visible = true;
				cbInOut.Enabled = false;
				btnInOut.Enabled = false;
				cbWake.Enabled = false;
				btnWake.Enabled = false;
				cbInOut.Checked = false;
				cbWake.Checked = false;
				cbFTMNB.Enabled = false;
				cbFTMNB.Checked = false;
			}
			// cbExportBill is changed only by its license check, never by the method branches.
			AuthorizedInfo authorizedInfo = new AuthorizedInfo();
			if (!authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.AUTHORITY_EXPORTBILL))
			{
				cbExportBill.Enabled = false;
			}
			if (!authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.AUTHORITY_INOUTPUT))
			{
				cbInOut.Enabled = false;
			}
			if (!authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.AUTHORITY_POWER))
			{
				cbWake.Enabled = false;
				cbFTMNB.Enabled = false;
			}
		}
  }
}
