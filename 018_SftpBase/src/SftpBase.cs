/*
 * Polls a remote SFTP directory and moves matching files to a local folder, raising events as it
 * goes. Init stores the connection settings and builds the client. StartReceive connects, then
 * starts a background thread that runs Receive, which lists, downloads, deletes and reads files in
 * a loop. Put, Get, Delete and GetFileList all do nothing unless the client exists and the
 * Connected flag is set. Errors do not propagate out of any public method; they go to
 * exceptionEvent, and connection status goes to ConnectEvent and DisconnectEvent as text.
 */
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SftpBase
{
    public class SftpBase
    {
        #region 私有属性
        /// <summary>
        /// Created by Init and shared by every transfer method and the receive thread; it stays
        /// null until Init succeeds.
        /// </summary>
        private SftpClient sftp = null;
        private String IPAddress;
        private String Port;
        private String UserName;
        private String PassWord;

        #endregion

        #region 事件
        /// <summary>
        /// 异常事件
        /// </summary>
        /// <param name="ex"></param>
        public delegate void ExceptionDelegate(Exception ex);
        /// <summary>
        /// Raised from each catch block instead of rethrowing, so callers see failures only through
        /// this event or a false return.
        /// </summary>
        public event ExceptionDelegate exceptionEvent;
        /// <summary>
        /// 接收事件
        /// </summary>
        /// <param name="command"></param>
        public delegate void ReceiveDelegate(String command);
        /// <summary>
        /// Carries the full text of each downloaded file, read after the remote copy has been
        /// deleted.
        /// </summary>
        public event ReceiveDelegate ReceiveEvent;
        /// <summary>
        /// 连接事件
        /// </summary>
        
        public event ReceiveDelegate ConnectEvent;
        /// <summary>
        /// 断开连接事件
        /// </summary>
        
        public event ReceiveDelegate DisconnectEvent;
        public delegate void StartReceiveDelegate(int receiveBufSize);
        #endregion

        /// <summary>
        /// 是否连接标记
        /// </summary>
        private Boolean Connected = false;
        /// <summary>
        /// Starts true so the first StartReceive calls Init with the stored settings; Init sets it
        /// to false once a client is built.
        /// </summary>
        private  Boolean isClosed = true;
        /// <summary>
        /// The receive loop keeps polling while this is true; StartReceive sets it before starting
        /// the thread.
        /// </summary>
        private Boolean isStart = false;
        /// <summary>
        /// Joined directly with each file name in Receive, so it must end with a path separator.
        /// </summary>
        private String RemotePath = "";
        /// <summary>
        /// An empty suffix switches Receive to sorting files into subfolders by the third
        /// dash-separated part of their names.
        /// </summary>
        private string FileSuffix = "";
    

        /// <summary>
        /// 构造函数
        /// </summary>
        public SftpBase()
        {
            
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="port">端口</param>
        /// <param name="user">用户名</param>
        /// <param name="pwd">密码</param>
        public Boolean Init(String ip, String port, String user, String pwd,string remotePath,string fileSuffix)
        {
            try
            {
                IPAddress = ip;
                Port = port;
                UserName = user;
                PassWord = pwd;
                RemotePath = remotePath;
                FileSuffix = fileSuffix;
                // Port arrives as text; if it cannot be parsed, port 22 is used.
                int iPort = 22;
                // TryParse writes 0 on failure, so the default must be set again here; "abc" ends
                // up as 22, while "2222" stays 2222.
                if (!int.TryParse(port, out iPort))
                {
                    iPort = 22;
                }
                // Only builds the client; the network connection is made later by Connect.
                sftp = new SftpClient(ip, iPort, user, pwd);
                isClosed = false;
                return true;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
                return false;
            }
        }
        /// <summary>
        /// 开始接收
        /// </summary>
        /// <returns></returns>
        public bool StartReceive()
        {
           
            if (isClosed)
            {
                // Rebuilds the client from the values saved by the last Init, so Init must have
                // been called at least once with real settings.
                if (!Init(IPAddress, Port, UserName, PassWord, RemotePath, FileSuffix))
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("Sftp初始化失败，远程地址:" + IPAddress + ":" + Port);
                    }
                    return false;
                }
            }
            try
            {
                // Connect returns false only when the library throws; the exception has already
                // gone to exceptionEvent by then.
                if (!Connect())
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("Sftp连接断开，远程地址:" + IPAddress + ":" + Port);
                    }
                    return false;
                }
                //启动接收线程
                isStart = true;
                // Each successful call starts a new polling thread, so calling StartReceive again
                // starts a second loop over the same client.
                Thread thread = new Thread(new ThreadStart(() => Receive()));
                thread.Name = "Sftp Receive Thread";
                // As a background thread, it does not keep the process alive on exit.
                thread.IsBackground = true;
                thread.Start();
                if (ConnectEvent != null)
                {
                    ConnectEvent("Sftpt连接成功，远程地址:" + IPAddress + ":" + Port);
                }
                return true;
            }
            catch (Exception ex)
            {
                
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }

                if (DisconnectEvent != null)
                {
                    DisconnectEvent("Sftp连接断开，远程地址:" + IPAddress + ":" + Port);

                }
                return false;
            }
           
        }

        /// <summary>
        /// 接收线程
        /// </summary>
        private void Receive()
        {
            try
            {
                if (sftp != null)
                {
                    string RemoteFile = "";
                    string localFile = "";

                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\sftpBill");
                    if (!string.IsNullOrEmpty(IPAddress))
                    {
                        path = path + "\\" + IPAddress;
                    }
                    DirectoryInfo dir = new DirectoryInfo(path);
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }

                    // Any exception inside the loop reaches the outer catch and ends this thread,
                    // and the thread does not restart itself.
                    while (isStart)
                    {
                        // Waits 200 ms before each listing, so an empty directory is listed about
                        // five times per second.
                        Thread.Sleep(200);
                        // This call returns an empty list when the client is not connected or the
                        // listing fails, so the loop then just waits and tries again.
                        ArrayList fileList = GetFileList(RemotePath, FileSuffix);
                        foreach (object file in fileList)
                        {
                            String dirName = "CDR";
                            // With a suffix set, every file goes to the plain "CDR" folder.
                            // Without one, "x-y-05-z" splits into four parts and goes to "CDR05".
                            if (FileSuffix.Length <= 0)
                            {
                                if (file.ToString().Contains("-"))
                                {
                                    String[] arrFileName = file.ToString().Split(new Char[] { '-' });
                                    if (arrFileName.Length == 4)
                                    {
                                        dirName += arrFileName[2];
                                    }
                                }
                            }
                            // Without a suffix, a name that adds nothing to "CDR" (no dash, not
                            // exactly four parts, or an empty third part) is skipped and stays on
                            // the server.
                            if (FileSuffix.Length <= 0 && dirName.Length == 3)
                            {
                                continue;
                            }
                            else
                            {
                                localFile = "";
                                // The remote path is built by joining text, not with Path.Combine,
                                // because the server path uses its own separator.
                                RemoteFile = RemotePath + file;
                                //获取接收文件的本地目录
                                localFile = path + "\\" + dirName;
                                dir = new DirectoryInfo(localFile);
                                if (!dir.Exists)
                                {
                                    dir.Create();
                                }
                                // Get overwrites any local file with the same name.
                                localFile = localFile + "\\" + file;
                                //拷贝文件
                                Get(RemoteFile, localFile);
                                // Get reports its errors only through the event, so the code
                                // checks that the local file exists before it deletes the remote
                                // original.
                                if (File.Exists(localFile))
                                {
                                    //删除远程文件
                                    Delete(RemoteFile);
                                    //读取本地文件内容
                                    StreamReader read = new StreamReader(localFile);
                                    // Reads the whole file into one string, so the event receives
                                    // the content rather than the path.
                                    if (ReceiveEvent != null)
                                    {
                                        ReceiveEvent(read.ReadToEnd());
                                    }
                                    read.Dispose();
                                    read.Close();
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("Sftp接收失败，远程地址:" + IPAddress + ":" + Port);
                    }
                }
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            try
            {
                // Skips the library call when already flagged as connected, so repeated calls are
                // cheap and still return true.
                if (!Connected)
                {
                    sftp.Connect();
                    // The flag mirrors the client state at this moment only. The transfer methods
                    // trust it and do not check the live connection.
                    Connected = sftp.IsConnected;
                }
                return true;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Resets the flag from the client after disconnecting, so Connect will connect
                // again next time.
                if (sftp != null && Connected)
                {
                    sftp.Disconnect();
                    Connected = sftp.IsConnected;
                }
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="remotePath"></param>
        public void Put(String localPath, string remotePath)
        {
            try
            {
                // When not connected, the upload is skipped without any error or event.
                if (sftp != null && Connected)
                {
                    using (FileStream fs = File.OpenRead(localPath))
                    {
                        sftp.UploadFile(fs, remotePath);
                    }
                }
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="remotePath"></param>
        /// <param name="localPath"></param>
        public void Get(String remotePath, string localPath)
        {
            try
            {
                if (sftp != null && Connected)
                {
                    // Loads the whole remote file into memory and then writes it in one step, so
                    // large files cost memory equal to their size.
                    byte[] fileBytes = sftp.ReadAllBytes(remotePath);
                    File.WriteAllBytes(localPath, fileBytes);
                }
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="remoteFile"></param>
        public void Delete(String remoteFile)
        {
            try
            {
                if (sftp != null && Connected)
                {
                    sftp.Delete(remoteFile);
                }
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="remotePath"></param>
        /// <param name="fileSuffix"></param>
        /// <returns></returns>
        public ArrayList GetFileList(string remotePath, string fileSuffix)
        {
            try
            {
                if (sftp != null && Connected)
                {
                    // Returns every entry in the directory; the loop below keeps only names with
                    // the right ending.
                    IEnumerable<SftpFile> files = sftp.ListDirectory(remotePath);
                    ArrayList fileNames = new ArrayList();
                    foreach (SftpFile file in files)
                    {
                        // A name must be longer than the suffix plus one character and end with
                        // it; for suffix ".txt", "a.txt" is kept and ".txt" is not. With an empty
                        // suffix, every name longer than one character passes.
                        String fileName = file.Name;
                        //取后缀
                        if (fileName.Length > fileSuffix.Length + 1 && fileSuffix == fileName.Substring(fileName.Length - fileSuffix.Length))
                        {
                            fileNames.Add(fileName);
                        }
                    }
                    return fileNames;
                }
                else
                {
                    return new ArrayList();
                }
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    // Failures whose message contains "Channel was closed" are not reported; in
                    // every failure case the caller still gets an empty list.
                    if (!ex.Message.Contains("Channel was closed"))
                    {
                        exceptionEvent(ex);
                    }

                }
                return new ArrayList();
            }
        }
    }
}
