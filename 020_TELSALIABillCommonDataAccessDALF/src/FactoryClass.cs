using System;
using System.Configuration;
using System.Reflection;
using System.Collections;

namespace TELSALIA.BillCommon.DataAccess.DALFactory
{
    /// <summary>
    /// 用来创建具体某个类的实例
    /// </summary>
    public sealed class FactoryClass
    {
        /// <summary>
        /// Read once when the type is first used; it decides which provider branch GetNameSpace
        /// takes.
        /// </summary>
        private static readonly string _dataType = System.Configuration.ConfigurationManager.AppSettings["DataType"];
        /// <summary>
        /// Shared by every call: GetNameSpace fills it as a side effect, and the Create methods
        /// then pass it to the constructor, so GetNameSpace must run before CreateInstance.
        /// </summary>
        private static string connStr = string.Empty;

        /// <summary>
        /// 根据具体type信息，创建出该类的实例
        /// </summary>
        /// <param name="ClassName">类名</param>
        /// <returns></returns>
        public static object CreateDataAccess(string ClassName)
        {
            object instance = null;
            try
            {
                string ns = GetNameSpace(); //配置文件定义的命名空间.类名
                // The assembly name equals the namespace, so with DataType "MySqlData" and
                // ClassName "UserDAL" the type "TELSALIA.BillCommon.DataAccess.MySQLDAL.UserDAL"
                // is loaded from that assembly. The class name is matched ignoring case, and the
                // class needs a public constructor that takes the connection string as its single
                // argument.
                instance = Assembly.Load(ns).CreateInstance(ns + "." + ClassName, true, BindingFlags.Default, null, new object[] { connStr }, null, null);
            }
            catch (Exception ex)
            {
                // Any failure is logged and null is returned, so callers must check for null
                // instead of catching.
                Loglib.LogWriter.Log.WriteLog(ex, Loglib.LogWriter.LogType.Error);
            }
            return instance;
        }

        /// <summary>
        /// 创建类的实例
        /// </summary>
        /// <param name="ClassName">类名</param>
        /// <returns>返回类的实例</returns>
        public static object CreateDataAccessCache(string ClassName)
        {
            // The Hashtable indexer gives null for a missing key, and that null is what triggers
            // creation.
            object instance = _hashtable[ClassName];//从缓存中取实例
            try
            {
                if (instance == null)
                {
                    string ns = GetNameSpace(); //配置文件定义的命名空间.类名
                    instance = Assembly.Load(ns).CreateInstance(ns + "." + ClassName, true, BindingFlags.Default, null, new object[] { connStr }, null, null);

                    //将创建的实例存入缓存（hashtable）
                    _hashtable.Add(ClassName, instance);
                }
            }
            catch (Exception ex)
            {
                Loglib.LogWriter.Log.WriteLog(ex, Loglib.LogWriter.LogType.Error);
            }
            return instance;
        }

        /// <summary>
        /// 获取命名空间名称
        /// </summary>
        /// <returns></returns>
        private static string GetNameSpace()
        {
            // A missing or empty password selects the passwordless mode in each provider branch
            // below.
            string passWord = ConfigurationManager.AppSettings["DataBasePassword"];// 数据库密码

            string nameSpace = "";
            switch (_dataType)
            {
                case "MySqlData":
                    nameSpace = "TELSALIA.BillCommon.DataAccess.MySQLDAL";
                    if (!string.IsNullOrEmpty(passWord))
                    {
                        //传统模式
                        connStr = string.Format("host={0};port={1};database={2};uid={3};pwd={4};charset=utf8;pooling=false;",
                             ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["Port"],
                             ConfigurationManager.AppSettings["DataBaseName"], ConfigurationManager.AppSettings["DataBaseUser"], passWord);
                    }
                    else
                    {
                        // No password is put in this string, and SslMode=Required asks for an
                        // encrypted connection.
                        connStr = string.Format("server={0};user id={1};database={2};SslMode=Required;",
                            ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["DataBaseUser"],
                           ConfigurationManager.AppSettings["DataBaseName"]);
                    }
                    break;
                case "SqlServerData":
                    nameSpace = "TELSALIA.BillCommon.DataAccess.SQLServerDAL";
                    if (string.IsNullOrEmpty(passWord))
                    {//使用IntegratedSecurity加密的模式
                        // Trusted_Connection logs in with the Windows identity of the running
                        // process, so no user name is read here.
                        connStr = string.Format("Server={0};Database={1};Trusted_Connection=True;Encrypt=True;TrustServerCertificate=True;",
                            ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["DataBaseName"]);
                    }
                    else
                    {
                        connStr = string.Format("server={0};database={1};uid={2};pwd={3};pooling=true;",
                        ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["DataBaseName"],
                        ConfigurationManager.AppSettings["DataBaseUser"], passWord);
                    }
                    break;
                // For any other DataType the namespace stays empty and connStr keeps its earlier
                // value; Assembly.Load("") then throws, and the caller logs it and returns null.
                default:
                    break;
            }

            return nameSpace;
        }
        /// <summary>
        /// hashtable 作为缓存，用于缓存具体类的实例
        /// </summary>
        public static Hashtable _hashtable = new System.Collections.Hashtable();
    }
}
