/*
 * Sends one finished call record to the configured outside integrations: files, UDP or TCP peers,
 * and a serial port. When _sss is non-empty, it builds only a fixed-width packet, sends it as hex
 * text and stops there. Otherwise it filters out some service numbers and transfers, then runs the
 * file, network and serial lists in that order. Each entry in those lists fills its own template
 * from the record. Every channel shares the record object, which it rewrites as it goes, the
 * night-trial queue bufferPoolNightTrial, and the preview and log calls made after each send.
 */
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;
using FactoryDataBase.DataBase;
using System.IO;
using System.Media;
using System.Net.Sockets;
using System.Web;
using FactoryDataBase.FactoryPattern;
using ITapi3Lib;
using ITapi;
using TapiInterface;
using System.Timers;
using TELSALIA.BillCommon.Models.UIModel;
using Telnet;
using TELSALIA.BillCommon.BusinessLogic.AppLogic;
using GrandstreamInterface;
using GS.LogLib;
namespace BillCommon
{
   public partial class FormMain : Form
    {
		
    /// <summary>
    /// The caller's CallRecord is changed in place. ExtensionNum is normalized, CallNumber may gain
    /// a leading 0, and in the text path CallDirection and TelephoneTrafficType are left holding
    /// the values mapped by the last entry processed. A null record does nothing.
    /// </summary>
    private void OutputFileUDPCOM(CallRecord rec)
      {
          if (rec != null)
          {
              // Normalized once, before either path, so every output below and the caller all see
              // the same extension value.
              rec.ExtensionNum = GetDealwithPrefix(rec.ExtensionNum, true);

              // A non-empty _sss selects the fixed-width packet path. The service-number filter,
              // the transfer check, file output and serial output in the else branch are never
              // reached in this mode.
              if (_sss.Length > 0)
              {
                  // Long-distance records are matched either by the text label or by the code "1".
                  if (rec.TelephoneTrafficType == "国内长途" || rec.TelephoneTrafficType == "1")
                  {
                      // Only numbers of at least 11 characters that start with 1 are changed, and
                      // only when ISINTERNAL is exactly "true". For example, an 11-digit number
                      // starting with 1 becomes a 12-digit one starting with 01. Shorter numbers
                      // are left as they are.
                      if ((rec.CallNumber != null && rec.CallNumber.Length >= 11 && rec.CallNumber.Substring(0, 1) == "1") && CommMethod.GetConfigValue("ISINTERNAL") == "true")
                      {
                          rec.CallNumber = "0" + rec.CallNumber;
                      }
                  }
                  if (enableUDP)
                  {
                      // Only the first entry's IsOutput is consulted. A zero there ends the method
                      // for the whole list, whatever the other entries hold.
                      if (outputUDPList_New != null)
                      {
                          if (outputUDPList_New.Count > 0)
                          {
                              if ((outputUDPList_New[0]).IsOutput == 0)
                              {
                                  return;
                              }
                          }

                          foreach (Outputintegration outUDP in outputUDPList_New)
                          {
                              // Outgoing records pass every entry. For other directions, an entry
                              // whose OutputType lacks the direction text ends the entire method
                              // here, so later entries are not tried. The text-mode loops further
                              // down skip to the next entry instead.
                              if (rec.CallDirection != "去电")
                              {
                                  if (!outUDP.OutputType.Contains(rec.CallDirection))
                                  {
                                      return;
                                  }
                              }
                              // Each entry supplies its own remote IP and port. The packet fields
                              // below are rebuilt for every entry because the traffic type mapping
                              // depends on the entry.
                              string hostIp = outUDP.RecordRemoteIP;
                              string stringMark = "";
                              string mock = "J";
                              // The extension appears twice: once padded after and once padded
                              // before, both to width 5, with a padded "0" field of width 5
                              // between them.
                              string extenstion = CommMethod.FillinSpace_After(rec.ExtensionNum, 5);
                              string zeros = CommMethod.FillinSpace_Before("0", 5);
                              string filledExt = CommMethod.FillinSpace_Before(rec.ExtensionNum, 5);

                              // Ten characters: day, month, two-digit year, hour and minute, with
                              // no separators.
                              string date = rec.CallDate.ToString("ddMMyyHHmm");
                              string space1 = "   ";
                              // The duration text is converted to whole seconds by
                              // CallTimeToSeconds, then padded by FillinZero to width 3.
                              string duration = CommMethod.FillinZero(CommMethod.CallTimeToSeconds(rec.CallDuration).ToString(), 3);
                              string space2 = "   ";
                              // The charge is always formatted with two decimals before padding to
                              // width 5.
                              string charge = CommMethod.FillinSpace_Before(rec.Charge.ToString("0.00"), 5);
                              string space3 = "   ";
                              // The traffic type is mapped through this entry's CallTypePar, with
                              // the mark argument fixed at 1 rather than taken from the entry.
                              string trafficType = ReplaceoutputString(rec.TelephoneTrafficType, "话务类型", 1, outUDP.CallTypePar);
                              string number = CommMethod.FillinSpace_After(rec.CallNumber, 19);
                              string end = " ";
                              // Field order matters to the receiver. If every padding helper
                              // returns exactly its width, the text before the traffic type is 43
                              // characters (1+5+5+5+10+3+3+3+5+3), and the number always takes 19
                              // more.
                              string stringToHex = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}", mock, extenstion, zeros, filledExt, date, space1, duration, space2, charge, space3, trafficType, number, end);
                              // The text is encoded as gb2312 and turned into hex text, then
                              // upper-cased. GetVerify is given that upper-case form, so changing
                              // the case step changes the check value.
                              string hexResult = CommMethod.ToHex(stringToHex, "gb2312", true);
                              hexResult = hexResult.ToUpper();
                              string verify = CommMethod.GetVerify(hexResult);
                              char[] array = verify.ToCharArray();
                              string verHex = "";
                              // Each character of the check value is hex-encoded separately as
                              // UTF-8, each with a leading space. For a two-character check value
                              // "A7", verHex is " " + ToHex("A") + " " + ToHex("7").
                              foreach (char ca in array)
                              {
                                  verHex = verHex + " " + CommMethod.ToHex(ca.ToString(), "utf-8", false);
                              }
                              // The final text is "02 ", the hex body, the check characters, then
                              // " 03". This whole string is what is sent or queued.
                              stringMark = string.Format("{0} {1}{2} {3}", "02", hexResult, verHex, "03");
                              // During the night-trial period nothing is sent. The packet goes to
                              // bufferPoolNightTrial instead, in the else branch.
                              if (!GetIsNightTrial())
                              {
                                  // The connection type is read from configuration again for each
                                  // entry and each branch. The three branches match only the exact
                                  // strings "UDP", "TCP Client" and "TCP Server", and any other
                                  // value sends nothing for this entry.
                                  if (CommMethod.GetConfigValue("ConnectionType") == "UDP")
                                  {
                                      if (client != null)
                                      {
                                          try
                                          {
                                              // The bytes sent are the Encoding.Default bytes of
                                              // the hex text itself, spaces included, not the
                                              // binary values the hex digits spell.
                                              byte[] UDPdata = Encoding.Default.GetBytes(stringMark);
                                              client.Send(UDPdata, UDPdata.Length, hostIp, outUDP.Port);
                                              // A new FormOutputIntegratedEdit is created for
                                              // every preview call, and the preview runs only
                                              // after Send returns without throwing.
                                              new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, stringMark);
                                              CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + stringMark + " 成功", "对接酒管日志");
                                          }
                                          catch (Exception ex)
                                          {
                                              // A UDP failure is shown at low display level and
                                              // logged. The loop then goes on to the next entry.
                                              ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("UDP输出集成错误,可能是没有找到{0}端口", outUDP.Port));
                                              CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + stringMark + " 失败原因:" + ex.Message, "对接酒管日志");
                                          }
                                      }

                                  }
                                  else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
                                  {
                                      if (tcpClient_New != null)
                                      {
                                          // If the client is not marked as connecting, receiving
                                          // is started with a 2048 buffer before the send. Sending
                                          // still follows in either case.
                                          if (!tcpClient_New.Connecting)
                                          {
                                              tcpClient_New.StartReceive(2048);
                                          }
                                          byte[] UDPdata = Encoding.Default.GetBytes(stringMark);
                                          tcpClient_New.Send(UDPdata);
                                          new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, stringMark);
                                          CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + stringMark + " 成功", "对接酒管日志");
                                      }
                                      else
                                      {
                                          // A missing TCP client is reported and logged, but not
                                          // thrown, so the remaining entries are still processed.
                                          ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("TCP Client输出集成错误,TCP Client连接失败"));
                                          CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + stringMark + " 失败原因:TCP Client连接失败", "对接酒管日志");
                                      }

                                  }
                                  else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
                                  {
                                      if (tcpServer_New != null)
                                      {
                                          // Only the first connected client in ConnectingClients
                                          // receives the packet.
                                          if (tcpServer_New.ConnectingClients.Length > 0)
                                          {
                                              tcpServer_New.Send(stringMark, tcpServer_New.ConnectingClients[0]);
                                          }


                                          new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, stringMark);
                                          CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + stringMark + " 成功", "对接酒管日志");
                                      }
                                      else
                                      {
                                          ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("TCP Server输出集成错误,TCP Server连接失败"));
                                          CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + stringMark + " 失败原因:TCP Server连接失败", "对接酒管日志");
                                      }

                                  }
                              }
                              else
                              {
                                  // The queued item is the finished packet text, so whatever later
                                  // drains bufferPoolNightTrial receives the same framed hex
                                  // string that would have been sent.
                                  bufferPoolNightTrial.Enqueue(stringMark);
                              }

                          }
                      }
                  }
              }
              else
              {
                  // Each configured list gets a trailing comma, and the lookup appends a comma to
                  // the number. This makes "8002" match inside "8001,8002," but not inside
                  // "80021,". The attendant and wake-up numbers are handled the same way as
                  // one-item lists.
                  string voicemailcomingnum = CommMethod.GetConfigValue("voicemailcomingnum") + ",";
                  string comingnum = CommMethod.GetConfigValue("comingnum") + ",";
                  string accetpt = _AttendantNum + ",";
                  string wake = _WakeNumber + ",";
                  if (rec.CallNumber != null)
                  {
                      // A record whose number is one of these service numbers produces no output
                      // on any channel.
                      if (voicemailcomingnum.Contains(rec.CallNumber + ",") || comingnum.Contains(rec.CallNumber + ",") || accetpt.Contains(rec.CallNumber + ",") || wake.Contains(rec.CallNumber + ","))
                      {
                          return;
                      }
                  }

                  if (rec != null)
                  {
                      // Records with CallType "转接" are dropped entirely before any output list is
                      // touched.
                      if (rec.CallType == "转接")
                      {
                          return;
                      }


                      #region 对接产生的电话号码做处理

                      // Same long-distance rule as in the packet path: a 0 is added to
                      // 11-or-more-character numbers starting with 1, only when ISINTERNAL is
                      // "true".
                      if (rec.TelephoneTrafficType == "国内长途" || rec.TelephoneTrafficType == "1")
                      {
                          if ((rec.CallNumber != null && rec.CallNumber.Length >= 11 && rec.CallNumber.Substring(0, 1) == "1") && CommMethod.GetConfigValue("ISINTERNAL") == "true")
                          {
                              rec.CallNumber = "0" + rec.CallNumber;
                          }
                      }
                      #endregion
                      // The original direction and traffic type are captured here because the
                      // loops below overwrite them on rec. Every entry maps from these originals,
                      // not from the previous entry's result.
                      string callDire = rec.CallDirection;
                      string trafficType = rec.TelephoneTrafficType;

                      string datetoStr = "";
                      // A single date string is used for the "通话日期" field of every channel, and
                      // for the per-day file name.
                      datetoStr = rec.CallDate.ToString("yyyy-MM-dd");
                      if (enableFile)
                      {
                          if (outputFileList_New != null)
                          {
                              if (outputFileList_New.Count > 0)
                              {
                                  // A zero IsOutput on the first file entry returns from the whole
                                  // method, so the UDP and serial outputs below are skipped for
                                  // this record too.
                                  if ((outputFileList_New[0]).IsOutput == 0)
                                  {
                                      return;
                                  }
                              }
                              foreach (Outputintegration outFile in outputFileList_New)
                              {
                                  // An entry rejecting a non-outgoing direction is skipped. The
                                  // remaining file entries and all network and serial output
                                  // still run.
                                  if (callDire != "去电")
                                  {
                                      if (!outFile.OutputType.Contains(callDire))
                                      {
                                          continue;
                                      }
                                  }
                                  // Path, base name and format come from the entry, so two entries
                                  // can write the same record to different files in different
                                  // formats.
                                  string pathfile = outFile.OutputPath;//记录保存路径
                                  string fileName = outFile.FileName;//自定义文件名
                                  string fileFormat = outFile.OutputFormat;//文件格式
                                  string outputMark = "";
                                  string outputString = "";
                                  // When OutputMode has no comma, the first character of
                                  // OutputString is a start mark and the rest is the template. For
                                  // example, "#A,B" gives mark "#" and template "A,B". An empty
                                  // OutputString leaves both empty. When the mode contains a
                                  // comma, there is no mark.
                                  if (!outFile.OutputMode.Contains(","))
                                  {
                                      if (outFile.OutputString.Length > 0)
                                      {
                                          outputMark = outFile.OutputString.Substring(0, 1);
                                          outputString = outFile.OutputString.Substring(1, outFile.OutputString.Length - 1);
                                      }
                                  }
                                  else
                                  {
                                      outputString = outFile.OutputString;
                                  }

                                  // The delimiter replaces the template's commas in txt and bill
                                  // output. CSV output ignores it and keeps commas.
                                  string deli = outFile.Compart;//分隔符
                                  string nameChange = "";
                                  // A mode containing "1" names the file per day, using the call
                                  // date in the machine's short date format, with slashes turned
                                  // into hyphens. Any other mode uses
                                  // one fixed file. If the date fails to parse, nameChange stays
                                  // empty and the name has no extension.
                                  if ((outFile.OutputMode).Contains("1"))
                                  {
                                      //判断文件录入时间是否为日期格式
                                      DateTime result;
                                      if (DateTime.TryParse(datetoStr, out result))
                                      {
                                          nameChange = result.Date.ToShortDateString().Replace('/', '-') + "." + fileFormat;
                                      }
                                  }
                                  else
                                  {
                                      nameChange = "." + fileFormat;
                                  }
                                  // Paths are joined with a backslash and the name suffix includes
                                  // the dot. Path "out", name "bill" and fixed format "txt" give
                                  // "out\bill.txt".
                                  string filePath = string.Format("{0}\\{1}{2}", pathfile, fileName, nameChange);
                                  // 如果开启部门保存选项,则按部门创建文件夹
                                  if (_BMFCWJ)
                                  {
                                      // With per-department saving on and a non-empty department,
                                      // the file moves into a subfolder of the output path named
                                      // after the department. The subfolder is created on first
                                      // use.
                                      if (!string.IsNullOrEmpty(rec.DepartmentName))
                                      {
                                          string pathfolder = string.Format("{0}\\{1}", pathfile, rec.DepartmentName);
                                          //判断文件夹是否存在
                                          if (!Directory.Exists(pathfolder))
                                          {
                                              // CreateSubdirectory is called on the base output
                                              // path, so the department name is used as a relative
                                              // folder under it.
                                              DirectoryInfo di = new DirectoryInfo(pathfile);
                                              //创建文件夹
                                              di.CreateSubdirectory(rec.DepartmentName);
                                          }
                                          filePath = string.Format("{0}\\{1}\\{2}{3}", pathfile, rec.DepartmentName, fileName, nameChange);
                                      }
                                  }
                              



                                  // Every upper-case "T" is removed from what GetString returns.
                                  // This happens before field values are inserted, so T characters
                                  // inside names or numbers are kept.
                                  outputString = GetString(outputString).Replace("T", "");
                                  // Only txt, bill, xml and csv are written. An entry with any
                                  // other format produces no file, preview or log.
                                  if (fileFormat == "txt" || fileFormat == "bill")
                                  {
                                      //根据文件输出集成中配置的通话方向和话务类型替换
                                      rec.CallDirection = ReplaceoutputString(callDire, "通话方向", outFile.CallDirectionMark, outFile.CallDirectionPar);
                                      rec.TelephoneTrafficType = ReplaceoutputString(trafficType, "话务类型", outFile.CallTypeMark, outFile.CallTypePar);
                                      // Order matters: "电话号码1" and "分机号码1" begin with the shorter
                                      // tokens "电话号码" and "分机号码", so they are replaced before
                                      // those shorter tokens. Keep longer names ahead of their
                                      // prefixes when adding fields.
                                      outputString = FileRecordRepairAndReplace(outputString, "通话方向", rec.CallDirection);
                                      // DealoutputString receives the original direction, not the
                                      // mapped one just written to rec.
                                      outputString = DealoutputString(callDire, outputString);
                                      outputString = FileRecordRepairAndReplace(outputString, "电话号码1", rec.CallNumber);
                                      outputString = FileRecordRepairAndReplace(outputString, "分机号码1", rec.ExtensionNum);
                                      outputString = FileRecordRepairAndReplace(outputString, "分机号码", rec.ExtensionNum);
                                      outputString = FileRecordRepairAndReplace(outputString, "员工姓名", rec.EmployeeName);
                                      outputString = FileRecordRepairAndReplace(outputString, "部门名称", rec.DepartmentName);
                                      outputString = FileRecordRepairAndReplace(outputString, "通话日期", datetoStr);
                                      outputString = FileRecordRepairAndReplace(outputString, "开始时间", rec.StartTime);
                                      outputString = FileRecordRepairAndReplace(outputString, "结束时间", rec.EndTime);
                                      outputString = FileRecordRepairAndReplace(outputString, "通话时长", rec.CallDuration);
                                      outputString = FileRecordRepairAndReplace(outputString, "中继名称", rec.TrunkNum);
                                      outputString = FileRecordRepairAndReplace(outputString, "电话号码", rec.CallNumber);
                                      outputString = FileRecordRepairAndReplace(outputString, "所属地区", rec.Area);
                                      outputString = FileRecordRepairAndReplace(outputString, "所属地名", rec.AreaName);
                                      outputString = FileRecordRepairAndReplace(outputString, "话务类型", rec.TelephoneTrafficType);
                                      outputString = FileRecordRepairAndReplace(outputString, "话费", rec.Charge.ToString());
                                      // The delimiter swap runs after the values are inserted, so
                                      // a comma inside any value also becomes the delimiter. With
                                      // "|", a template giving "A,B" becomes "A|B".
                                      outputString = outputString.Replace(",", deli);
                                      // In txt and bill output, the start mark is joined to the
                                      // first field with no delimiter between them.
                                      outputString = string.Format("{0}{1}", outputMark, outputString);
                                      // Only the exact SendCoding value "ASCII" triggers the Asc
                                      // conversion. The file is still written with
                                      // Encoding.Default either way.
                                      if (outFile.SendCoding == "ASCII")
                                      {
                                          outputString = Asc(outputString);
                                      }

                                      try
                                      {
                                          Stream fileStream = null;
                                          // Each record appends one line. Append creates the file
                                          // if it is missing, and the shared write mode lets
                                          // another writer have the same file open.
                                          fileStream = File.Open(filePath, FileMode.Append, FileAccess.Write, FileShare.Write);
                                          StreamWriter sw = new StreamWriter(fileStream, Encoding.Default);
                                          sw.WriteLine(outputString);
                                          sw.Close();
                                          //添加议换行符

                                          outputString = string.Format("{0}\r\n", outputString);
                                          // The preview and the log show the line with a CRLF
                                          // added, matching what WriteLine put in the file.
                                          new  FormOutputIntegratedEdit().DealPreview(outFile.OutputIntegrationID, outputString);
                                          CommMethod.LogWriteFunc("发送数据", "文件TXT话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                      }
                                      catch (Exception ex)
                                      {
                                          // File failures are only logged. Unlike network and
                                          // serial failures, nothing is shown on the main form.
                                          CommMethod.LogWriteFunc("发送数据", "文件TXT话单记录发送:" + outputString + " 失败原因:" + ex.Message, "对接酒管日志");
                                      }
                                  }
                                  else if (fileFormat == "xml")
                                  {
                                      //根据文件输出集成中配置的通话方向和话务类型替换
                                      rec.CallDirection = ReplaceoutputString(callDire, "通话方向", outFile.CallDirectionMark, outFile.CallDirectionPar);
                                      rec.TelephoneTrafficType = ReplaceoutputString(trafficType, "话务类型", outFile.CallTypeMark, outFile.CallTypePar);
                                      // BuildXML builds the record's XML fragment from the
                                      // template, the record, the original direction and the start
                                      // mark. The target path is passed along as well.
                                      outputString = BuildXML(filePath, outputString, rec,callDire, outputMark);
                                      if (outFile.SendCoding == "ASCII")
                                      {
                                          outputString = Asc(outputString);
                                      }
                                      try
                                      {
                                          // The existing file is read so that the whole document
                                          // can be rebuilt with the new fragment inside the single
                                          // OutPut root. It is then rewritten in full below.
                                          using (StreamReader srd = new StreamReader(filePath, Encoding.Default))
                                          {
                                              // A blank first line starts a fresh document. An
                                              // empty file makes ReadLine return null, and a
                                              // missing file makes the reader throw. Both fall
                                              // into the catch, which builds the same fresh
                                              // document.
                                              if (!(srd.ReadLine().Length > 0))
                                              {
                                                  outputString = "<?xml version=\"1.0\" encoding=\"GB2312\"?>" + "\r\n" + "<OutPut>" + "\r\n" + outputString + "\r\n" + "</OutPut>";
                                              }
                                              else
                                              {
                                                  // Reading resumes after the consumed first line. For
                                                  // a file written earlier as a declaration line,
                                                  // "<OutPut>", fragment F and "</OutPut>", x is first
                                                  // "<OutPut>\r\nF\r\n" and then, after the next step,
                                                  // "F\r\n".
                                                  string x = srd.ReadToEnd().Replace("</OutPut>\r\n", "");
                                                  if (!x.Contains("<?xml"))
                                                  {
                                                      x = x.Replace("<OutPut>\r\n", "");
                                                      // The document is rebuilt as declaration, root, old
                                                      // content, new fragment and closing tag. Old
                                                      // fragments therefore stay in file order, with the
                                                      // new one last.
                                                      outputString = "<?xml version=\"1.0\" encoding=\"GB2312\"?>" + "\r\n" + "<OutPut>" + "\r\n" + x + outputString + "\r\n" + "</OutPut>";
                                                  }
                                                  else
                                                  {
                                                      //如果存在则删除OutPut结构
                                                      outputString = x + outputString + "\r\n" + "</OutPut>";
                                                  }
                                              }
                                              srd.Close();
                                          }
                                      }
                                      catch
                                      {
                                          // Any read failure, including a missing or empty file,
                                          // produces a document holding only this fragment.
                                          outputString = "<?xml version=\"1.0\" encoding=\"GB2312\"?>" + "\r\n" + "<OutPut>" + "\r\n" + outputString + "\r\n" + "</OutPut>";
                                      }
                                      try
                                      {
                                          Stream fileStream = null;
                                          // Create truncates the file, so the rebuilt document
                                          // replaces the old contents entirely. If this write
                                          // fails, the earlier file content is lost.
                                          fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Write);
                                          StreamWriter sw = new StreamWriter(fileStream, Encoding.Default);
                                          sw.WriteLine(outputString);
                                          sw.Close();
                                          //添加议换行符
                                          outputString = string.Format("{0}\r\n", outputString);
                                          new  FormOutputIntegratedEdit().DealPreview(outFile.OutputIntegrationID, outputString);
                                          CommMethod.LogWriteFunc("发送数据", "文件XML话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                      }
                                      catch (Exception ex)
                                      {
                                          CommMethod.LogWriteFunc("发送数据", "文件XML话单记录发送:" + outputString + " 失败原因:" + ex.Message, "对接酒管日志");
                                      }


                                  }
                                  else if (fileFormat == "csv")
                                  {
                                      // isAppend really means "write the header row first". It
                                      // becomes true for a missing file, an empty file or a blank
                                      // first line.
                                      bool isAppend = false;
                                      //判断文件是否是空文件
                                      try
                                      {
                                          using (StreamReader srd = new StreamReader(filePath))
                                          {
                                              // An empty file makes ReadLine return null. The
                                              // exception this causes is caught below and also
                                              // leads to a header row.
                                              if (!(srd.ReadLine().Length > 0))
                                              {
                                                  isAppend = true;
                                              }
                                              srd.Close();
                                          }
                                      }
                                      catch
                                      {
                                          isAppend = true;
                                      }
                                      try
                                      {
                                          // The writer opens in append mode, so the header is
                                          // written only when the checks above found no usable
                                          // first line, and data rows are then added after it.
                                          StreamWriter sw = new StreamWriter(filePath, true, Encoding.Default);
                                          if (isAppend)
                                          {
                                              // Only these names can appear in the header. A
                                              // template field that contains none of them adds no
                                              // column heading.
                                              string[] header = new string[] { "通话日期", "开始时间", "结束时间", "通话时长", "主叫号码", "被叫号码", "分机号码", "通话方向", "电话号码", "话务类型", "话费", "批示内容", "录音存储路径", "录音文件名", "中继名称", "员工姓名", "部门名称", "所属地区", "所属地名" };
                                              string[] TempstrArry = outputString.Split(',');
                                              StringBuilder headers = new StringBuilder();
                                              // Each comma-separated template piece is checked
                                              // against every known name and adds each name it
                                              // contains. The template "通话日期,分机号码1,话费" gives the
                                              // header "通话日期,分机号码,话费".
                                              foreach (string temp in TempstrArry)
                                              {
                                                  foreach (string hd in header)
                                                  {
                                                      if (temp.Contains(hd))
                                                      {
                                                          headers.AppendFormat("{0},", hd);
                                                      }
                                                  }
                                              }
                                              if (headers.Length > 0)
                                              {
                                                  headers.Remove(headers.Length - 1, 1);
                                              }
                                              string h1 = "";
                                              // With a start mark, the header gains a leading
                                              // "话单开始符" column, matching the separate mark column
                                              // added to each data row below.
                                              if (outputMark.Length > 0)
                                              {
                                                  h1 = string.Format("话单开始符,{0}", headers.ToString());
                                              }
                                              else
                                              {
                                                  h1 = string.Format("{0}", headers.ToString());
                                              }
                                              sw.WriteLine(h1);
                                          }
                                          //根据文件输出集成中配置的通话方向和话务类型替换

                                          rec.CallDirection = ReplaceoutputString(callDire, "通话方向", outFile.CallDirectionMark, outFile.CallDirectionPar);
                                          rec.TelephoneTrafficType = ReplaceoutputString(trafficType, "话务类型", outFile.CallTypeMark, outFile.CallTypePar);
                                          outputString = FileRecordRepairAndReplace(outputString, "通话方向", rec.CallDirection);
                                          outputString = DealoutputString(callDire, outputString);

                                          outputString = FileRecordRepairAndReplace(outputString, "电话号码1", rec.CallNumber);
                                          outputString = FileRecordRepairAndReplace(outputString, "分机号码1", rec.ExtensionNum);
                                          outputString = FileRecordRepairAndReplace(outputString, "分机号码", rec.ExtensionNum);
                                          outputString = FileRecordRepairAndReplace(outputString, "员工姓名", rec.EmployeeName);
                                          outputString = FileRecordRepairAndReplace(outputString, "部门名称", rec.DepartmentName);
                                          outputString = FileRecordRepairAndReplace(outputString, "通话日期", datetoStr);
                                          outputString = FileRecordRepairAndReplace(outputString, "开始时间", rec.StartTime);
                                          outputString = FileRecordRepairAndReplace(outputString, "结束时间", rec.EndTime);
                                          outputString = FileRecordRepairAndReplace(outputString, "通话时长", rec.CallDuration);
                                          outputString = FileRecordRepairAndReplace(outputString, "中继名称", rec.TrunkNum);
                                          outputString = FileRecordRepairAndReplace(outputString, "电话号码", rec.CallNumber);
                                          outputString = FileRecordRepairAndReplace(outputString, "所属地区", rec.Area);
                                          outputString = FileRecordRepairAndReplace(outputString, "所属地名", rec.AreaName);
                                          outputString = FileRecordRepairAndReplace(outputString, "话务类型", rec.TelephoneTrafficType);
                                          outputString = FileRecordRepairAndReplace(outputString, "话费", rec.Charge.ToString());
                                          // CSV alone fills 批示内容 from ExamineContent. The two
                                          // recording fields are always written empty.
                                          outputString = FileRecordRepairAndReplace(outputString, "批示内容", rec.ExamineContent);
                                          outputString = FileRecordRepairAndReplace(outputString, "录音存储路径", "");
                                          outputString = FileRecordRepairAndReplace(outputString, "录音文件名", "");
                                          // In CSV, the mark gets its own comma-separated column
                                          // rather than being glued to the first field as in the
                                          // txt and bill output.
                                          if (outputMark.Length > 0)
                                          {
                                              outputString = string.Format("{0},{1}", outputMark, outputString);
                                          }
                                          if (outFile.SendCoding == "ASCII")
                                          {
                                              outputString = Asc(outputString);
                                          }
                                          StringBuilder fileConntent = new StringBuilder();
                                          // Every field, the mark included, is prefixed with a tab
                                          // and the fields are joined with commas. "J,801,0.50"
                                          // becomes "\tJ,\t801,\t0.50". The preview and log show
                                          // the row without these tabs.
                                          string[] tempArry = outputString.Split(',');
                                          foreach (string temp in tempArry)
                                          {
                                              fileConntent.AppendFormat("{0}{1},", '\t', temp);
                                          }
                                          if (fileConntent.Length > 0)
                                          {
                                              fileConntent.Remove(fileConntent.Length - 1, 1);
                                          }
                                          sw.WriteLine(fileConntent.ToString());
                                          sw.Close();
                                          //添加议换行符
                                          outputString = string.Format("{0}\r\n", outputString);
                                          new  FormOutputIntegratedEdit().DealPreview(outFile.OutputIntegrationID, outputString);
                                          CommMethod.LogWriteFunc("发送数据", "文件CSV话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                      }
                                      catch (Exception ex)
                                      {
                                          CommMethod.LogWriteFunc("发送数据", "文件CSV话单记录发送:" + outputString + " 失败原因:" + ex.Message, "对接酒管日志");
                                      }
                                  }


                              }
                          }
                      }
                      // Network output runs for every record that passed the filters, even when
                      // the file list is empty or disabled. It is skipped only if the file gate
                      // above returned.
                      if (enableUDP)
                      {
                          if (outputUDPList_New != null)
                          {
                              if (outputUDPList_New.Count > 0)
                              {
                                  // As with files, a zero IsOutput on the first network entry
                                  // returns from the method, so serial output is skipped as well.
                                  if ((outputUDPList_New[0]).IsOutput == 0)
                                  {
                                      return;
                                  }
                              }
                              foreach (Outputintegration outUDP in outputUDPList_New)
                              {
                                  // This direction check uses the captured original direction,
                                  // not rec.CallDirection as rewritten by the file outputs
                                  // above. An entry rejecting it is skipped, as in the file loop.
                                  if (callDire != "去电")
                                  {
                                      if (!outUDP.OutputType.Contains(callDire))
                                      {
                                          continue;
                                      }
                                  }
                                  // Each network entry builds its own text line from its own
                                  // template, mark and delimiter, using the same rules as txt file
                                  // output.
                                  string hostIp = outUDP.RecordRemoteIP;
                                  string stringMark = "";
                                  string outputString = "";
                                  if (!outUDP.OutputMode.Contains(","))
                                  {
                                      if (outUDP.OutputString.Length > 0)
                                      {
                                          stringMark = outUDP.OutputString.Substring(0, 1);
                                          outputString = outUDP.OutputString.Substring(1, outUDP.OutputString.Length - 1);
                                      }
                                  }
                                  else
                                  {
                                      outputString = outUDP.OutputString;
                                  }
                                  string deli = outUDP.Compart;//分隔符
                                  // The same T removal as in the file path, applied before values
                                  // are inserted.
                                  outputString = GetString(outputString).Replace("T", "");

                                  // The mapping again starts from the original direction and
                                  // traffic type, so the earlier file loop's overwrite of rec does
                                  // not carry into this result.
                                  rec.CallDirection = ReplaceoutputString(callDire, "通话方向", outUDP.CallDirectionMark, outUDP.CallDirectionPar);
                                  rec.TelephoneTrafficType = ReplaceoutputString(trafficType, "话务类型", outUDP.CallTypeMark, outUDP.CallTypePar);
                                  outputString = FileRecordRepairAndReplace(outputString, "通话方向", rec.CallDirection);
                                  outputString = DealoutputString(callDire, outputString);
                                  outputString = FileRecordRepairAndReplace(outputString, "电话号码1", rec.CallNumber);
                                  outputString = FileRecordRepairAndReplace(outputString, "分机号码1", rec.ExtensionNum);
                                  outputString = FileRecordRepairAndReplace(outputString, "分机号码", rec.ExtensionNum);
                                  outputString = FileRecordRepairAndReplace(outputString, "员工姓名", rec.EmployeeName);
                                  outputString = FileRecordRepairAndReplace(outputString, "部门名称", rec.DepartmentName);
                                  outputString = FileRecordRepairAndReplace(outputString, "通话日期", datetoStr);
                                  outputString = FileRecordRepairAndReplace(outputString, "开始时间", rec.StartTime);
                                  outputString = FileRecordRepairAndReplace(outputString, "结束时间", rec.EndTime);
                                  outputString = FileRecordRepairAndReplace(outputString, "通话时长", rec.CallDuration);
                                  outputString = FileRecordRepairAndReplace(outputString, "中继名称", rec.TrunkNum);
                                  outputString = FileRecordRepairAndReplace(outputString, "电话号码", rec.CallNumber);
                                  outputString = FileRecordRepairAndReplace(outputString, "所属地区", rec.Area);
                                  outputString = FileRecordRepairAndReplace(outputString, "所属地名", rec.AreaName);
                                  outputString = FileRecordRepairAndReplace(outputString, "话务类型", rec.TelephoneTrafficType);
                                  outputString = FileRecordRepairAndReplace(outputString, "话费", rec.Charge.ToString());
                                  // Commas become this entry's delimiter after substitution, and
                                  // the mark is glued on with no delimiter.
                                  outputString = outputString.Replace(",", deli);
                                  outputString = string.Format("{0}{1}", stringMark, outputString);
                                  if (outUDP.SendCoding == "ASCII")
                                  {
                                      outputString = Asc(outputString);
                                  }
                                  // Every network line ends with CRLF, and that is included in
                                  // what is sent, previewed, logged or queued.
                                  outputString = string.Format("{0}\r\n", outputString);
                                  if (!GetIsNightTrial())
                                  {
                                      if (CommMethod.GetConfigValue("ConnectionType") == "UDP")
                                      {
                                          // "One" targets this entry's own IP and port through
                                          // client. "Two" uses clientTwo with the fixed
                                          // remoteIPTwo and remotePortTwo.
                                          string UDPMark = "One";
                                          // When CommunicationTwo is set and appears within the
                                          // department name, the record goes to the second UDP
                                          // target instead of this entry's IP and port.
                                          // A null department name keeps the first target.
                                          if (CommunicationTwo.Length > 0)
                                          {
                                              if (rec.DepartmentName != null && rec.DepartmentName.Contains(CommunicationTwo))
                                              {
                                                  UDPMark = "Two";
                                              }
                                          }
                                          if (UDPMark == "One")
                                          {
                                              if (client != null)
                                              {
                                                  try
                                                  {
                                                      byte[] UDPdata = Encoding.Default.GetBytes(outputString);
                                                      client.Send(UDPdata, UDPdata.Length, hostIp, outUDP.Port);
                                                      new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, outputString);
                                                      CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("UDP输出集成错误,可能是没有找到{0}端口", outUDP.Port));
                                                      CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + outputString + " 失败原因:" + ex.Message, "对接酒管日志");
                                                  }
                                              }
                                          }
                                          else if (UDPMark == "Two")
                                          {
                                              if (clientTwo != null)
                                              {
                                                  try
                                                  {
                                                      byte[] UDPdata = Encoding.Default.GetBytes(outputString);
                                                      // The second target ignores the entry's
                                                      // RecordRemoteIP and Port. Only the template and
                                                      // encoding come from the entry.
                                                      clientTwo.Send(UDPdata, UDPdata.Length, remoteIPTwo, remotePortTwo);
                                                      new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, outputString);
                                                      CommMethod.LogWriteFunc("发送数据", "UDP-Two话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("UDP-Two输出集成错误,可能是没有找到{0}端口", outUDP.Port));
                                                      CommMethod.LogWriteFunc("发送数据", "UDP-Two话单记录发送:" + outputString + " 失败原因:" + ex.Message, "对接酒管日志");
                                                  }
                                              }
                                          }
                                      }
                                      else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
                                      {
                                          if (tcpClient_New != null)
                                          {
                                              // As in the packet path, receiving is started with a
                                              // 2048 buffer when the client is not marked as
                                              // connecting, and the send follows regardless.
                                              if (!tcpClient_New.Connecting)
                                              {
                                                  tcpClient_New.StartReceive(2048);
                                              }
                                              byte[] UDPdata = Encoding.Default.GetBytes(outputString);
                                              tcpClient_New.Send(UDPdata);
                                              new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, outputString);
                                              CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                          }
                                          else
                                          {
                                              ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("TCP Client输出集成错误,TCP Client连接失败"));
                                              CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + outputString + " 失败原因:TCP Client连接失败", "对接酒管日志");
                                          }

                                      }
                                      else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
                                      {
                                          if (tcpServer_New != null)
                                          {
                                              // Only the first connected client receives the line.
                                              // With no client connected, the record is not sent
                                              // to anyone and the failure is shown and logged.
                                              if (tcpServer_New.ConnectingClients.Length > 0)
                                              {
                                                  tcpServer_New.Send(outputString, tcpServer_New.ConnectingClients[0]);
                                                  new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, outputString);
                                                  CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                              }
                                              else
                                              {
                                                  ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("TCP Server输出集成错误,TCP Server连接失败"));
                                                  CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + outputString + " 失败原因:TCP Server连接失败", "对接酒管日志");
                                              }
                                          }
                                          else
                                          {
                                              ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("TCP Server输出集成错误,TCP Server连接失败"));
                                              CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + outputString + " 失败原因:TCP Server连接失败", "对接酒管日志");
                                          }

                                      }
                                  }
                                  else
                                  {
                                      bufferPoolNightTrial.Enqueue(outputString);
                                  }

                              }
                          }
                      }
                      // Serial output needs a non-empty list. An empty or null list skips it
                      // without any message.
                      if (enableCOM)
                      {
                          if (outputCOMList_New != null && outputCOMList_New.Count > 0)
                          {
                              if (outputCOMList_New.Count > 0)
                              {
                                  if ((outputCOMList_New[0]).IsOutput == 0)
                                  {
                                      return;
                                  }
                              }
                              // The system's port names are read once per record and reused for
                              // every serial entry.
                              string[] com_ports_Name = System.IO.Ports.SerialPort.GetPortNames();
                              foreach (Outputintegration outUDP in outputCOMList_New)
                              {
                                  // A serial entry that rejects a non-outgoing direction is
                                  // skipped, and the later entries are still tried.
                                  if (callDire != "去电")
                                  {
                                      if (!outUDP.OutputType.Contains(callDire))
                                      {
                                          continue;
                                      }
                                  }

                                  string stringMark = "";
                                  string outputString = "";
                                  if (!outUDP.OutputMode.Contains(","))
                                  {
                                      if (outUDP.OutputString.Length > 0)
                                      {
                                          stringMark = outUDP.OutputString.Substring(0, 1);
                                          outputString = outUDP.OutputString.Substring(1, outUDP.OutputString.Length - 1);
                                      }
                                  }
                                  else
                                  {
                                      outputString = outUDP.OutputString;
                                  }
                                  string deli = outUDP.Compart;//分隔符
                                  outputString = GetString(outputString).Replace("T", "");

                                  // The mapping starts from the original values, as in the other
                                  // loops. After this loop rec keeps the mapping of the last
                                  // serial entry that was processed.
                                  rec.CallDirection = ReplaceoutputString(callDire, "通话方向", outUDP.CallDirectionMark, outUDP.CallDirectionPar);
                                  rec.TelephoneTrafficType = ReplaceoutputString(trafficType, "话务类型", outUDP.CallTypeMark, outUDP.CallTypePar);
                                  outputString = FileRecordRepairAndReplace(outputString, "通话方向", rec.CallDirection);
                                  outputString = DealoutputString(callDire, outputString);
                                  outputString = FileRecordRepairAndReplace(outputString, "电话号码1", rec.CallNumber);
                                  outputString = FileRecordRepairAndReplace(outputString, "分机号码1", rec.ExtensionNum);
                                  outputString = FileRecordRepairAndReplace(outputString, "分机号码", rec.ExtensionNum);
                                  outputString = FileRecordRepairAndReplace(outputString, "员工姓名", rec.EmployeeName);
                                  outputString = FileRecordRepairAndReplace(outputString, "部门名称", rec.DepartmentName);
                                  outputString = FileRecordRepairAndReplace(outputString, "通话日期", datetoStr);
                                  outputString = FileRecordRepairAndReplace(outputString, "开始时间", rec.StartTime);
                                  outputString = FileRecordRepairAndReplace(outputString, "结束时间", rec.EndTime);
                                  outputString = FileRecordRepairAndReplace(outputString, "通话时长", rec.CallDuration);
                                  outputString = FileRecordRepairAndReplace(outputString, "中继名称", rec.TrunkNum);
                                  outputString = FileRecordRepairAndReplace(outputString, "电话号码", rec.CallNumber);
                                  outputString = FileRecordRepairAndReplace(outputString, "所属地区", rec.Area);
                                  outputString = FileRecordRepairAndReplace(outputString, "所属地名", rec.AreaName);
                                  outputString = FileRecordRepairAndReplace(outputString, "话务类型", rec.TelephoneTrafficType);
                                  outputString = FileRecordRepairAndReplace(outputString, "话费", rec.Charge.ToString());
                                  outputString = outputString.Replace(",", deli);
                                  outputString = string.Format("{0}{1}", stringMark, outputString);
                                  // Both "ASCII" and "UTF-8" send codings pass the line through
                                  // Asc. Any other coding leaves it as built.
                                  if (outUDP.SendCoding == "ASCII")
                                  {
                                      outputString = Asc(outputString);
                                  }
                                  if (outUDP.SendCoding == "UTF-8")
                                  {
                                      outputString = Asc(outputString);
                                  }
                                  outputString = string.Format("{0}\r\n", outputString);
                                  if (!GetIsNightTrial())
                                  {
                                      bool isExit = false;
                                      // If the machine has no serial ports at all, nothing is
                                      // written and a message names the entry's configured port.
                                      if (com_ports_Name.Length > 0)
                                      {
                                          foreach (var item in com_ports_Name)
                                          {
                                              if (item == outUDP.COMPort)
                                              {
                                                  isExit = true;
                                                  break;
                                              }
                                          }
                                          // A missing named port only raises a message. The write
                                          // below is still attempted on sp, the shared serial
                                          // port, whichever port the entry names.
                                          if (!isExit)
                                          {
                                              ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, "没有发现指定的串口设备：" + outUDP.COMPort);

                                          }
                                          //发送数据
                                          try
                                          {
                                              // The line, including its CRLF, is written through
                                              // sp. If the write throws, the failure is shown,
                                              // logged, and the loop goes on.
                                              sp.Write(outputString);
                                              new  FormOutputIntegratedEdit().DealPreview(outUDP.OutputIntegrationID, outputString);
                                              CommMethod.LogWriteFunc("发送数据", "COM话单记录发送:" + outputString + " 成功", "对接酒管日志");
                                          }
                                          catch (Exception ex)
                                          {
                                              ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, string.Format("{0}串口连接失败,请检查串口", outUDP.COMPort));
                                              CommMethod.LogWriteFunc("发送数据", "COM话单记录发送:" + outputString + " 失败原因:" + ex.Message, "对接酒管日志");
                                          }


                                      }
                                      else
                                      {
                                          ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Low, "没有发现指定的串口设备：" + outUDP.COMPort);
                                      }
                                  }
                                  else
                                  {
                                      // In the night-trial period the finished serial line joins
                                      // the same queue as the network lines and the packets, with
                                      // nothing marking which channel it came from.
                                      bufferPoolNightTrial.Enqueue(outputString);
                                  }




                              }
                          }
                      }
                  }
              }
          }
      }

}
}
