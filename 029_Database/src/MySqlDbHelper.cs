/*
 * Wraps MySQL access in three layers. MySqlExecuter runs one-off statements, each on its own
 * short-lived connection. MySqlTrans holds one connection and one transaction from BeginTrans
 * until CommitTrans or RollbackTrans, and runs its statements inside that transaction.
 * MySqlRecordset loads a query into a DataTable through an adapter, optionally on a MySqlTrans
 * connection, and writes edits back with Update. Failures are caught rather than thrown: they are
 * logged through Log.WriteLog with the statement text, kept in a LastException property, and
 * reported as null, false or a numeric code; the logged variants also insert a row into
 * S_U_OPERATELOG.
 */
using System.Data;
using MySql.Data.MySqlClient;
using System;
using System.Data.SqlClient;
using static Loglib.LogWriter;

//*****************************************************************************
//文 件 名：MySqlDbHelper.cs
//文件功能描述： 执行命令的DataHelper类，该类用于执行会对数据池产生影响的命令
//*****************************************************************************
namespace Database
{
	#region 对MySql数据库进行操作的ＤＢ类
	/// <summary>
	/// 驱动程序,用于对MySql数据库进行操作的ＤＢ类
	/// </summary>
	public class MySqlExecuter
	{
		/// <summary>
		/// Static, so every caller of MySqlExecuter in the process shares this one slot. It holds
		/// the exception from the latest failure. Only the parameterized ExecuteScalar and
		/// ExecuteSQL reset it to null on success.
		/// </summary>
		private static Exception m_LastException = null;
		
        #region 添加操作日志
        /// <summary>
        /// 添加一条操作日志，放在执行语句之后
        /// </summary>
        /// <param name="CnString">连接字符串</param>
        /// <param name="SqlString">执行语句</param>
        /// <param name="OPType">操作类型（添加、删除、修改）</param>
        /// <param name="OPTable">操作的表名</param>
        /// <param name="OPDesc">操作描述</param>
        /// <param name="LoginUser">当前操作员</param>
        /// <param name="MachIP">操作机器IP</param>
        /// <param name="MachName">操作机器名</param>
		public static void AddOperateLog(string CnString, string SqlString, string OPType, string OPTable, string OPDesc, string LoginUser, string MachIP, string MachName)
		{
			// Errors are swallowed and the method returns nothing, so only LastException and the
			// log entries show that the insert failed.
			try
			{
				// ODATE comes from the server's NOW(), so the recorded time is the database clock
				// at the moment of insert, not the caller's clock.
				string myCommand="INSERT INTO S_U_OPERATELOG (OPERATION, OUSER, ODATE,OPTYPE, OPTABLE, OPDESC, OPIP,OPMACHNAME) VALUES(@OPERATION,@OUSER, NOW(), @OPTYPE, @OPTABLE, @OPDESC, @OPIP, @OPMACHNAME)";
				// Seven string parameters, declared in the same order as the placeholders they
				// fill.
				MySqlParameter[] parameters=new MySqlParameter[]
				{
					new MySqlParameter("@OPERATION",MySqlDbType.String),
					new MySqlParameter("@OUSER",MySqlDbType.String),
					new MySqlParameter("@OPTYPE",MySqlDbType.String),
					new MySqlParameter("@OPTABLE",MySqlDbType.String),
					new MySqlParameter("@OPDESC",MySqlDbType.String),
					new MySqlParameter("@OPIP",MySqlDbType.String),
					new MySqlParameter("@OPMACHNAME",MySqlDbType.String)
				};
				
				// The stored statement is capped at 1000 characters, so a 1500-character statement
				// is logged as its first 1000. A null SqlString throws here and ends in the catch,
				// so nothing is inserted.
				if(SqlString.Length>1000)
				{
					SqlString =  SqlString.Substring(0,1000);
				}
				// Values are assigned by array position, so indexes 0 to 6 must stay in the order
				// the parameters were declared above.
				parameters[0].Value = SqlString;
				parameters[1].Value = LoginUser;
				
				parameters[2].Value = OPType;
				parameters[3].Value = OPTable;
				
				parameters[4].Value = OPDesc;
				
				parameters[5].Value = MachIP;
				parameters[6].Value = MachName;
				
				// Only the connection string is passed, so this insert cannot join a transaction
				// the caller may be holding on another connection.
				MySqlHelper.ExecuteNonQuery(CnString,CommandType.Text,myCommand,parameters);
			}
			catch(Exception ex)
			{
				m_LastException = ex;
				
				// The SQL text is logged first and the exception second; the text is the truncated
				// one whenever the cap above applied.
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);
				
			}
		}
        #endregion
		
		#region 执行返回单个值的操作
        /// <summary>
        /// 执行返回单个值的操作
        /// </summary>
        /// <param name="CnString">连接字符串</param>
        /// <param name="SqlString">命令行</param>
        /// <returns>成功执行时返回该值，否则返回null</returns>
        public static object ExecuteScalar(string CnString, string SqlString)
		{
			object ReturnValue;
				
			try
			{
				// A fresh connection is opened per call. The using blocks dispose the command and
				// connection even when ExecuteScalar throws, so the explicit Dispose and Close
				// calls inside only repeat that cleanup.
				using(MySqlConnection connection = new MySqlConnection(CnString))
				{
					connection.Open();
					using(MySqlCommand command=new MySqlCommand(SqlString, connection))
					{
						// ExecuteScalar yields the first column of the first row. An empty result
						// gives null and a SQL NULL gives DBNull.Value, so a null return does not
						// by itself mean failure.
						ReturnValue = command.ExecuteScalar();
						command.Dispose();
					}
					connection.Close();
					connection.Dispose();
				}
			}
			catch(Exception ex)
			{
				m_LastException = ex;
					
				// A failure also returns null, the same value an empty result gives.
				ReturnValue=null;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}
				
			return ReturnValue;
		}
		#endregion
		
		#region 给定连接的数据库用假设参数执行一个sql命令，直接返回sql第一行第一列的结果
		/// <summary>
		/// 执行返回单个值的操作
		/// </summary>
        /// <param name="CnString">连接字符串</param>
		/// <param name="SqlString">SQL语句</param>
        /// <param name="cmdParms">SQL参数集合</param>
		/// <returns>成功返回结果集的第一行第一列，否则返回null</returns>
		public static object ExecuteScalar(string CnString, string SqlString, params MySqlParameter[] cmdParms)
		{
			try
			{
				// Delegates to MySqlHelper with CommandType.Text. Because cmdParms is a params
				// array, calling with no parameters passes an empty array.
				object obj = MySqlHelper.ExecuteScalar(CnString, CommandType.Text, SqlString, cmdParms);
				// LastException is cleared only after success, so after this call it reflects this
				// statement alone.
				m_LastException = null;
				
				return obj;
			}
			catch(Exception ex)
			{
				m_LastException = ex;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

				return null;
			}
		}
		#endregion
		
		#region 执行SQL语句
        /// <summary>
        /// 执行SQL语句,此处没有事物处理
        /// </summary>
        /// <param name="CnString">连接字符串</param>
        /// <param name="SqlString">Sql语句</param>
        /// <returns>成功返回0，否则返回1</returns>
		public static int ExecuteSQL(string CnString, string SqlString)
		{
			// Codes are 0 for success and 1 for any exception. ExecuteNonQuery's affected-row
			// count is dropped, so an UPDATE that matches no rows still returns 0.
			int ReturnValue = 0;
			
			try
			{
				using(MySqlConnection connection = new MySqlConnection(CnString))
				{
					connection.Open();
					using(MySqlCommand command = new MySqlCommand(SqlString, connection))
					{
						// The affected-row count returned here is discarded.
						command.ExecuteNonQuery();
						command.Dispose();
					}
					connection.Close();
					connection.Dispose();
				}
			}
			catch(Exception ex)
			{
				m_LastException = ex;
				
				ReturnValue=1;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}
			
			return ReturnValue;
		}
		#endregion
		
		#region 执行带参数的sql字符串
		/// <summary>
        /// 执行带参数的Sql字符串
		/// </summary>
		/// <param name="CnString">连接字符串</param>
		/// <param name="SqlString">需要执行的SQL语句</param>
		/// <returns>成功返回0，否则返回－1</returns>
		public static int ExecuteSQL(string CnString, string SqlString, params MySqlParameter[] cmdParms)
		{
			// Unlike the overload without parameters, a failure here returns -1 rather than 1.
			int ReturnValue = 0;
			
			try
			{
				MySqlHelper.ExecuteNonQuery(CnString, CommandType.Text, SqlString, cmdParms);
				// On success the shared LastException is cleared, just as in the parameterized
				// ExecuteScalar.
				m_LastException = null;
				
			}
			catch(Exception ex)
			{
				m_LastException = ex;
				
				ReturnValue=-1;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}
			
			return ReturnValue;
		}
		#endregion


		#region 执行SQL语句,带有操作日志
		/// <summary>
		/// 执行SQL语句(带有操作日志)
		/// </summary>
		/// <param name="CnString">连接字符串</param>
		/// <param name="OPType">操作类型（新增、删除、修改）</param>
		/// <param name="OPTable">操作的表（冗余输入）</param>
		/// <param name="LoginUser">当前操作员</param>
		/// <param name="MachIP">操作机器IP（冗余输入）</param>
		/// <param name="MachName">操作机器名（冗余输入）</param>
		/// <returns>成功返回0</returns>
		public static int ExecuteSQL(string CnString, string SqlString, string OPType, string OPTable, string LoginUser, string MachIP, string MachName)
		{
			// Returns 0 when both the statement and its log insert succeed, and 1 when either one
			// throws.
			int ReturnValue = 0;
			
			try
			{
				// The statement runs and its connection is closed before the log insert starts.
				// The two use separate connections and no transaction spans them.
				using(MySqlConnection connection = new MySqlConnection(CnString))
				{
					connection.Open();
					using(MySqlCommand command = new MySqlCommand(SqlString, connection))
					{
						command.ExecuteNonQuery();
						command.Dispose();
					}
					connection.Close();
					connection.Dispose();
				}
				
				//增加操作日志
				string SqlString1;
				
				SqlString1 = "INSERT INTO S_U_OPERATELOG (OPERATION, OUSER, ODATE,OPTYPE, OPTABLE, OPDESC, OPIP,OPMACHNAME) VALUES(@OPERATION,@OUSER, NOW(), @OPTYPE, @OPTABLE, @OPDESC, @OPIP, @OPMACHNAME)";
				
				// A second connection is opened from the same connection string only for the log
				// row.
				using(MySqlConnection connection = new MySqlConnection(CnString))
				{
					connection.Open();
					using(MySqlCommand command = new MySqlCommand(SqlString1, connection))
					{
						MySqlParameter[] parameters=new MySqlParameter[]
						{
							new MySqlParameter("@OPERATION",MySqlDbType.String),
							new MySqlParameter("@OUSER",MySqlDbType.String),
							new MySqlParameter("@OPTYPE",MySqlDbType.String),
							new MySqlParameter("@OPTABLE",MySqlDbType.String),
							new MySqlParameter("@OPDESC",MySqlDbType.String),
							new MySqlParameter("@OPIP",MySqlDbType.String),
							new MySqlParameter("@OPMACHNAME",MySqlDbType.String)
						};
				
						// Truncation overwrites SqlString itself, so if the log insert fails, the
						// catch below logs at most 1000 characters of the statement.
						if(SqlString.Length>1000)
						{
							SqlString =  SqlString.Substring(0,1000);
						}
						parameters[0].Value = SqlString;
						parameters[1].Value = LoginUser;
				
						parameters[2].Value = OPType;
						parameters[3].Value = OPTable;
				
						// OPDesc is derived from OPType. With OPType "删除" and OPTable "S_USER" it
						// becomes "删除S_USER中的记录". The match is exact, so any other type, including
						// one with surrounding spaces, falls to the default and gets an empty
						// description.
						switch(OPType)
						{
							case "添加":
								parameters[4].Value = String.Concat("向", OPTable, "添加记录");
								break;
							case "删除":
								parameters[4].Value = String.Concat("删除", OPTable, "中的记录");
								break;
							case "修改":
								parameters[4].Value = String.Concat("修改", OPTable, "中的记录");
								break;
							default:
								parameters[4].Value = "";
								break;
						}
				
						parameters[5].Value = MachIP;
						parameters[6].Value = MachName;
				
						// Parameters are attached to the command here one by one, whereas
						// AddOperateLog hands them to MySqlHelper.
						foreach (MySqlParameter parameter in parameters)
						{
							command.Parameters.Add(parameter);
						}
						command.ExecuteNonQuery();
						command.Dispose();
					}
				}
			}
			catch(Exception ex)
			{
				m_LastException = ex;
				
				ReturnValue=1;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}
			
			return ReturnValue;
		}
		#endregion
		
        #region 属性

        /// <summary>
        /// 操作过程中最后引发的异常
        /// </summary>
		public static Exception LastException
		{
			get{return m_LastException;}
			// The setter lets a caller clear the shared value before an overload that does not
			// reset it on success.
			set{m_LastException = value;}
		}
		#endregion
	}
	#endregion
	
	#region 事物类
	#region 事物类基类
	/// <summary>
	/// 事物类基类
	/// </summary>
	public abstract class Trans	//事物处理类
	{		
		#region 字段

		/// <summary>
		/// An instance field, so each transaction object has its own error slot, unlike the static
		/// one in MySqlExecuter.
		/// </summary>
		protected Exception m_LastException = null;

		#endregion
		
		#region 构造函数
		
		/// <summary>
		/// 构造函数
		/// </summary>
		protected Trans()
		{
		}
		#endregion
		
		#region 方法
		
		#region 添加操作日志
		/// <summary>
		/// 添加操作日志（重载方法）
		/// </summary>
		/// <param name="SqlString">执行语句</param>
		/// <param name="OPType">操作类型（添加、删除、修改）</param>
		/// <param name="OPTable">操作的表名</param>
		/// <param name="OPDesc">操作描述</param>
		/// <param name="LoginUser">当前操作员</param>
		/// <param name="MachIP">操作机器IP</param>
		/// <param name="MachName">操作机器名</param>
		public virtual void AddOperateLog(string SqlString, string OPType, string OPTable, string OPDesc, string LoginUser, string MachIP, string MachName)
		{
		}
		#endregion
		
		#region 重载方法,开始一个事物
		/// <summary>
		/// 重载方法,开始一个事物
		/// </summary>
		/// <param name="CnString">连接字符串</param>
		/// <param name="Level">事物级别</param>
		/// <returns>成功事物开启成功返回true</returns>
		public virtual bool BeginTrans(string CnString, System.Data.IsolationLevel Level)
		{
			// The base does nothing and reports failure; MySqlTrans overrides it to open the
			// connection and start the transaction.
			return false;
		}
		#endregion
		
		#region 重载方法,提交事物更改
		/// <summary>
		/// 重载方法,提交事物更改
		/// </summary>
		/// <returns>成功返回true</returns>
		public virtual bool CommitTrans()
		{
			// The base reports failure without doing anything.
			return false;
		}
		#endregion
		
		#region 判断是否有数据
		/// <summary>
		/// 判断是否有数据
		/// </summary>
		/// <param name="SqlString">SQL语句</param>
		/// <returns>返回第一行第一列的值，发生异常返回null，未开始事物返回1</returns>
		public virtual object ExecuteScalar(string SqlString)
		{
			// The base returns a boxed 0 without running the statement.
			return 0;
		}
		#endregion
		
		#region 执行SQL
		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="SqlString">Sql语句</param>
		/// <returns>成功返回0，未开始事物返回1，失败返回2</returns>
		public virtual int ExecuteSQL(string SqlString)
		{
			// The base returns 0, the success code, without running anything, so a Trans subclass
			// that does not override this appears to succeed.
			return 0;
		}
		#endregion
		
		#region 执行SQL,带操作日志
		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="SqlString">SQL语句</param>
		/// <param name="OPType">操作类型（添加、修改、删除）</param>
		/// <param name="OPTable">操作表名</param>
		/// <param name="LoginUser">操作员</param>
		/// <param name="MachIP">操作IP（冗余）</param>
		/// <param name="MachName">操作机器名（冗余）</param>
		/// <returns>成功返回0</returns>
		public virtual int ExecuteSQL(string SqlString, string OPType, string OPTable, string LoginUser, string MachIP, string MachName)
		{
			// As with the single-argument ExecuteSQL, the base returns the success code and writes
			// no log row.
			return 0;
		}
		#endregion

		#region 重载方法,回滚事物
		/// <summary>
		/// 重载方法,回滚事物
		/// </summary>
		public virtual void RollbackTrans()
		{
			
		}
		#endregion
		#endregion
		
		#region 属性
		/// <summary>
		/// 最后一次发生错误时的异常
		/// </summary>
		public Exception LastException
		{
			get	{return m_LastException;}
			set{m_LastException = value;}
		}
		#endregion
	}
	#endregion
	
	#region 对MySql数据库事物操作的事物类
	/// <summary>
	/// 驱动程序,对MySql数据库事物操作的事物类
	/// </summary>
	public class MySqlTrans:Trans
	{
		#region 字段
		/// <summary>
		/// Set by BeginTrans and cleared by a successful CommitTrans or by RollbackTrans. Every
		/// method tests m_Conn, not m_Trans, as the sign that a transaction is open.
		/// </summary>
		private MySqlConnection m_Conn=null;		//当前的连接
		private MySqlTransaction m_Trans=null;		//当前的事物
		#endregion
		
		#region 构造函数
		#endregion

		#region 实现方法

		#region 添加操作日志
		/// <summary>
		/// 添加操作日志
		/// </summary>
		/// <param name="SqlString">执行语句</param>
		/// <param name="OPType">操作类型（添加、删除、修改）</param>
		/// <param name="OPTable">操作的表名</param>
		/// <param name="OPDesc">操作描述</param>
		/// <param name="LoginUser">当前操作员</param>
		/// <param name="MachIP">操作机器IP</param>
		/// <param name="MachName">操作机器名</param>
		public override void AddOperateLog(string SqlString, string OPType, string OPTable, string OPDesc, string LoginUser, string MachIP, string MachName)
		{
			// With no transaction open the call returns at once and writes nothing. Otherwise the
			// log row joins the current transaction, so a later rollback removes it too.
			if(m_Conn!=null)
			{
				try
				{
					string myCommand="INSERT INTO S_U_OPERATELOG (OPERATION, OUSER, ODATE,OPTYPE, OPTABLE, OPDESC, OPIP,OPMACHNAME) VALUES(@OPERATION,@OUSER, NOW(), @OPTYPE, @OPTABLE, @OPDESC, @OPIP, @OPMACHNAME)";
					MySqlCommand cmd=new MySqlCommand(myCommand,m_Conn,m_Trans);
					
					// Each SqlDbType argument is not a MySqlDbType, so it binds to
					// MySqlParameter's name-and-value constructor. The values assigned below then
					// replace it.
					MySqlParameter[] parameters=new MySqlParameter[]
					{
						new MySqlParameter("@OPERATION",System.Data.SqlDbType.NVarChar),
						new MySqlParameter("@OUSER",System.Data.SqlDbType.NVarChar),
						new MySqlParameter("@OPTYPE",System.Data.SqlDbType.NVarChar),
						new MySqlParameter("@OPTABLE",System.Data.SqlDbType.NVarChar),
						new MySqlParameter("@OPDESC",System.Data.SqlDbType.NVarChar),
						new MySqlParameter("@OPIP",System.Data.SqlDbType.NVarChar),
						new MySqlParameter("@OPMACHNAME",System.Data.SqlDbType.NVarChar)
					};
				
					if(SqlString.Length>1000)
					{
						SqlString =  SqlString.Substring(0,1000);
					}
					parameters[0].Value = SqlString;
					parameters[1].Value = LoginUser;
				
					parameters[2].Value = OPType;
					parameters[3].Value = OPTable;
				
					parameters[4].Value = OPDesc;
				
					parameters[5].Value = MachIP;
					parameters[6].Value = MachName;
				
					foreach (MySqlParameter parameter in parameters)
					{
						cmd.Parameters.Add(parameter);
					}
					cmd.ExecuteNonQuery();					
					cmd.Dispose();
				}
				catch(Exception ex)
				{
					// A failure leaves the transaction open, and the caller still decides whether
					// to commit or roll back.
					m_LastException = ex;
					
					Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

					Log.WriteLog(ex,LogType.IncludeStackTrace);

				}
			}
		}
		#endregion
		
		#region 开始一个事物
		/// <summary>
		/// 开始一个事物
		/// </summary>
		/// <param name="CnString">连接字符串</param>
		/// <param name="Level">事物级别</param>
		/// <returns>成功返回true</returns>
		public override bool BeginTrans(string CnString, System.Data.IsolationLevel Level)
		{
			// LastException is cleared first, so it is null after a true return.
			m_LastException=null;
			
			// A second BeginTrans on the same object returns false and leaves the running
			// transaction untouched, so one object holds at most one transaction.
			if(m_Conn!=null)
			{
				return false; //事物已经开始
			}
			
			m_Conn =new MySqlConnection(CnString);
			try
			{
				m_Conn.Open(); //打开连接
			}
			catch(Exception ex)
			{
				// m_Conn is reset so the object returns to its not-started state and BeginTrans
				// can be retried.
				m_Conn = null;
				m_LastException=ex;
				
				return false;
			}
			
			// BeginTransaction sits outside the try, so an exception from it reaches the caller
			// instead of becoming a false return.
			m_Trans = m_Conn.BeginTransaction(Level);  //在连接上开始一个事物
			
			return true;
		}
		#endregion
		
		#region 提交所有的更改
		/// <summary>
		/// 提交所有的更改
		/// </summary>
		/// <returns>成功提交返回true，未开始的事物提交返回false</returns>
		public override bool CommitTrans()
		{
			m_LastException=null;
			
			if(m_Conn==null)
			{
				// Committing with nothing open returns false and leaves LastException null.
				return false;
			}
			
			try
			{
				
				// The fields are cleared only after Commit and Close succeed. If Commit throws
				// they stay set, so the object still counts as in a transaction and RollbackTrans
				// can act on it.
				m_Trans.Commit();
				m_Conn.Close();
				m_Trans = null;
				m_Conn=null;

			}
			catch(Exception ex)
			{
				m_LastException = ex;
				
				return false;
			}
			return true;
		}
		#endregion
		
		#region 判断是否有数据
		/// <summary>
		/// 判断是否有数据
		/// </summary>
		/// <param name="SqlString">SQL语句</param>
		/// <returns>返回第一行第一列的值，发生异常返回null，未开始事物返回1</returns>
		public override object ExecuteScalar(string SqlString)
		{
			// Returns the first column of the first row on success, null on an exception, and a
			// boxed int 1 when no transaction is open.
			object ReturnValue = 0;
			
			if(m_Conn==null)
			{
				return 1; //连接尚未建立
			}
			
			try
			{
				MySqlCommand cmd=new MySqlCommand(SqlString,m_Conn,m_Trans);
				ReturnValue = cmd.ExecuteScalar();	//执行语句
				cmd.Dispose();
			}
			catch(Exception ex)
			{
				m_LastException=ex;
				ReturnValue = null;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}
			
			return ReturnValue;
		}
		
		/// <summary>
		/// 执行一个sql命令，参数指定为sqlparams
		/// 返回第一行第一列的sql命令结果，其他结果不返回
		/// </summary>
		public object ExecuteScalar(string SqlString, MySqlParameter[] cmdParms)
		{
			object ReturnValue = 0;
			
			if(m_Conn==null)
			{
				return 1; //连接尚未建立
			}
			
			try
			{
				MySqlCommand cmd=new MySqlCommand();
				// PrepareCommand attaches the connection, the transaction, the text and each entry
				// of cmdParms; a null cmdParms adds no parameters.
				PrepareCommand(cmd, m_Conn, m_Trans, CommandType.Text, SqlString, cmdParms);

				ReturnValue = cmd.ExecuteScalar();	//执行语句
				// Clearing the collection detaches the caller's parameter objects from this
				// command once it has run.
				cmd.Parameters.Clear();
			}
			catch(Exception ex)
			{
				m_LastException=ex;
				ReturnValue = null;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);
 
				Log.WriteLog(ex,LogType.IncludeStackTrace);
 
				
			}
			
			return ReturnValue;
		}
		#endregion
		
		#region 执行SQL
		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="SqlString">Sql语句</param>
		/// <returns>成功返回0，未开始事物返回1，失败返回2</returns>
		public override int ExecuteSQL(string SqlString)
		{
			// Codes are 0 for success, 1 when no transaction is open, and 2 when the statement
			// threw.
			int ReturnValue=0;
			
			if(m_Conn==null)
			{
				return 1; //没有开始事物
			}
			
			try
			{
				MySqlCommand cmd=new MySqlCommand(SqlString,m_Conn,m_Trans);
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			catch(Exception ex)
			{
				m_LastException=ex;
				ReturnValue=2;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}
			
			return ReturnValue;
		}
		/// <summary>
		/// 执行SQL,参数指定为sqlParameter
		/// </summary>
		public int ExecuteSQL(string SqlString, MySqlParameter[] cmdParms)
		{
			int ReturnValue=0;
			if(m_Conn==null)
			{
				return 1; //没有开始事物
			}
			try
			{
				MySqlCommand cmd=new MySqlCommand();
				// Uses the same PrepareCommand path as the parameterized ExecuteScalar, and
				// returns the same codes as the overload above.
				PrepareCommand(cmd, m_Conn, m_Trans, CommandType.Text, SqlString, cmdParms);

				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
			}
			catch(Exception ex)
			{
				m_LastException=ex;
				ReturnValue=2;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);
 
				Log.WriteLog(ex,LogType.IncludeStackTrace);
 
			}
			return ReturnValue;
		}
		#endregion
		
		#region 执行SQL,带操作日志
		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="SqlString">SQL语句</param>
		/// <param name="OPType">操作类型（添加、修改、删除）</param>
		/// <param name="OPTable">操作表名</param>
		/// <param name="LoginUser">操作员</param>
		/// <param name="MachIP">操作IP（冗余）</param>
		/// <param name="MachName">操作机器名（冗余）</param>
		/// <returns>成功返回0</returns>
		public override int ExecuteSQL(string SqlString, string OPType, string OPTable, string LoginUser, string MachIP, string MachName)
		{
			// The statement and its log insert run on the same connection inside the same
			// transaction, so CommitTrans keeps both and RollbackTrans removes both.
			int ReturnValue=0;
			
			if(m_Conn==null)
			{
				return 1; //没有开始事物
			}
			
			try
			{
				MySqlCommand cmd=new MySqlCommand(SqlString,m_Conn,m_Trans);
				cmd.ExecuteNonQuery();
				cmd.Dispose();
				
				//增加操作日志
				string SqlString1;
				
				SqlString1="INSERT INTO S_U_OPERATELOG (OPERATION, OUSER, ODATE,OPTYPE, OPTABLE, OPDESC, OPIP,OPMACHNAME) VALUES(@OPERATION,@OUSER, NOW(), @OPTYPE, @OPTABLE, @OPDESC, @OPIP, @OPMACHNAME)";
					
				// cmd is reassigned to a new command for the log insert after the first command
				// has been disposed.
				cmd = new MySqlCommand(SqlString1,m_Conn,m_Trans);
				
				MySqlParameter[] parameters=new MySqlParameter[]
				{
					new MySqlParameter("@OPERATION",MySqlDbType.String),
					new MySqlParameter("@OUSER",MySqlDbType.String),
					new MySqlParameter("@OPTYPE",MySqlDbType.String),
					new MySqlParameter("@OPTABLE",MySqlDbType.String),
					new MySqlParameter("@OPDESC",MySqlDbType.String),
					new MySqlParameter("@OPIP",MySqlDbType.String),
					new MySqlParameter("@OPMACHNAME",MySqlDbType.String)
				};
				
				if(SqlString.Length>1000)
				{
					SqlString =  SqlString.Substring(0,1000);
				}
				parameters[0].Value = SqlString;
				parameters[1].Value = LoginUser;
				
				parameters[2].Value = OPType;
				parameters[3].Value = OPTable;
				
				// Maps OPType to a description exactly as the logged ExecuteSQL in MySqlExecuter
				// does, with unknown types giving an empty description.
				switch(OPType)
				{
					case "添加":
						parameters[4].Value = String.Concat("向", OPTable, "添加记录");
						break;
					case "删除":
						parameters[4].Value = String.Concat("删除", OPTable, "中的记录");
						break;
					case "修改":
						parameters[4].Value = String.Concat("修改", OPTable, "中的记录");
						break;
					default:
						parameters[4].Value = "";
						break;
				}
				
				parameters[5].Value = MachIP;
				parameters[6].Value = MachName;
				
				foreach (MySqlParameter parameter in parameters)
				{
					cmd.Parameters.Add(parameter);
				}
				cmd.ExecuteNonQuery();
				cmd.Dispose();
				
			}
			catch(Exception ex)
			{
				// A failure in either command returns 2 but does not roll back. If the statement
				// ran and the log insert failed, the statement's change is still pending in the
				// transaction.
				m_LastException=ex;
				ReturnValue=2;
				
				Log.WriteLog("SqlString:" + SqlString,LogType.IncludeStackTrace);

				Log.WriteLog(ex,LogType.IncludeStackTrace);

			}

			return ReturnValue;
		}
		#endregion
		
		#region 回滚本次事物的所有更改
		/// <summary>
		/// 回滚本次事物的所有更改
		/// </summary>
		public override void RollbackTrans()
		{
			//撤销所有的更改
			if(m_Conn!=null)
			{
				// With no open transaction this is a no-op. Otherwise the changes are undone, the
				// connection is closed and both fields are cleared, so BeginTrans can start a new
				// transaction.
				m_Trans.Rollback();
				m_Conn.Close();
				m_Trans = null;
				m_Conn = null;
			}
		}
		#endregion
		#endregion
		
		#region 属性

		/// <summary>
		/// 连接的公开属性
		/// </summary>
		public MySqlConnection Conn
		{
			get
			{
				// Exposed so MySqlRecordset.Open can build its select command on this
				// transaction's connection.
				return m_Conn;
			}
		}

		/// <summary>
		/// 事物的处理
		/// </summary>
		public MySqlTransaction Trans
		{
			get
			{
				return m_Trans;
			}
		}
		#endregion
	        /// <summary>
	        /// Shared by the parameterized ExecuteScalar and ExecuteSQL. cmd.Transaction is set
	        /// only when trans is non-null, so a null trans leaves the command's existing
	        /// transaction as it was.
	        /// </summary>
	        private static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, MySqlParameter[] cmdParms)
        {            
            cmd.Connection = conn;
            cmd.CommandText = cmdText;                       
            if (trans != null) {
                cmd.Transaction = trans;
            }           
            cmd.CommandType = cmdType;            
            if (cmdParms != null)
            {
                foreach (MySqlParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
			}

        }
	}
	#endregion
	#endregion

	#region 对MySql数据集的DataView结果集的类
	/// <summary>
	/// 公开类，对数据集的DataView结果集操作，该类用于对表结果和sql语句执行返回
	/// 的结果集的处理，对于明确的WHERE子句的表应用使用该类处理返回结果
	/// </summary>
	public class MySqlRecordset:Recordset
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public MySqlRecordset():base()
		{
			// Adapter and builder stay null until Open creates them.
			m_Da = null;
			m_Cmdbld = null;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="TableName">表名</param>
		/// <param name="CnString">连接字符串</param>
		public MySqlRecordset(string TableName, string CnString):base(TableName, CnString)
		{
			m_Da = null;
			m_Cmdbld = null;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="TableName">表名</param>
		/// <param name="CnString">连接字符串</param>
		/// <param name="Condition">记录选择条件</param>
		public MySqlRecordset(string TableName, string CnString, string Condition):base(TableName, CnString, Condition)
		{
			m_Da = null;
			m_Cmdbld = null;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="TableName">表名</param>
		/// <param name="CnString">连接字符串</param>
		/// <param name="Condition">记录选择条件</param>
		/// <param name="Order">排序条件</param>
		public MySqlRecordset(string TableName, string CnString, string Condition, string Order):base(TableName, CnString, Condition, Order)
		{
			m_Da = null;
			m_Cmdbld = null;
		}
		#endregion		
		
		#region 字段
		/// <summary>
		/// Recreated on each successful Open. It fills m_Dt and, through m_Cmdbld, writes changes
		/// back in Update.
		/// </summary>
		protected MySqlDataAdapter		m_Da;			//MySql数据适配器
		
		/// <summary>
		/// Bound to m_Da, it derives from the select statement the insert, update and delete
		/// commands that the adapter uses in Update.
		/// </summary>
		protected MySqlCommandBuilder	m_Cmdbld;			//MySql命令生成器，用于备份对数据集的修改操作，提交时用
		#endregion
		
		#region 关闭记录集
		/// <summary>
		/// 关闭记录集
		/// </summary>
		/// <returns>成功返回 0，否则返回 其他</returns>
		public override int Close()
		{
			// The base close runs first; a non-zero result is returned unchanged and the adapter
			// and builder are kept.
			int ret = base.Close();
			
			if(ret!=0)
			{
				return ret;
			}
			
			m_Cmdbld.Dispose();
			m_Da.Dispose();
			m_Cmdbld = null;
			m_Da = null;
			
			return 0;
		}
		#endregion
		
		#region 打开记录集
		/// <summary>
		/// 打开记录集
		/// </summary>
		/// <returns>成功返回0，否则返回失败的代码</returns>
		public override int Open()
		{
			// An already open recordset returns 1; ReOpen clears m_Opening first so it can get
			// past this check.
			if(m_Opening)
			{
				return 1;  // 记录集 已打开
			}
			
			//设置当前记录集为默认（未打开）值
			MySqlDataAdapter	da_bak = m_Da;	
			// Together with da_bak, these back up every field Open changes, so any failure below
			// can put the object back as it was.
			MySqlCommandBuilder	cmd_bak = m_Cmdbld;	
			DataTable			dt_bak = m_Dt;
			DataRow[]			drs_bak = m_DataRows;
			int					index_bak = m_CurRowIndex;
			bool				op_bak = m_Opening;
			
			int ret = 0;
			
			try
			{
				if(m_Trans==null)
				{
					// Without a transaction, the adapter takes the connection string and manages
					// its own connection.
					m_Da=new MySqlDataAdapter(m_SqlString,m_CnString);
				}
				else
				{
					// With a transaction, the select runs on that transaction's open connection
					// and so reads inside it. The cast needs m_Trans to be a MySqlTrans; any other
					// Trans subclass throws here and Open returns 2.
					MySqlCommand myCommand=new MySqlCommand(m_SqlString,((MySqlTrans)m_Trans).Conn,((MySqlTrans)m_Trans).Trans);
					m_Da=new MySqlDataAdapter(myCommand);

				}
				
				// The builder is created before Fill, so Update later has generated commands to
				// use.
				m_Cmdbld=new MySqlCommandBuilder(m_Da);
				m_Dt=new DataTable();
					
				m_Da.Fill(m_Dt);
					
				// The recordset is marked open before Refresh is called; a non-zero Refresh result
				// undoes all of this below.
				m_Opening=true;
					
				ret=Refresh();
				
				if(ret!=0)
				{
					// On a Refresh failure, the new adapter, builder and table are disposed, every
					// backed-up field is restored, and Refresh's code is returned.
					m_Da.Dispose();
					m_Cmdbld.Dispose();
					m_Dt.Dispose();
					m_Da=da_bak;
					m_Cmdbld = cmd_bak;
					m_Dt = dt_bak;
					m_DataRows = drs_bak;
					m_CurRowIndex = index_bak;
					m_Opening = op_bak;
				}
			}
			catch(Exception ex)
			{
				// The catch restores the backups and returns 2, with the exception kept in
				// LastException.
				m_Da = da_bak;
				m_Cmdbld = cmd_bak;
				m_Dt = dt_bak;
				m_DataRows = drs_bak;
				m_CurRowIndex = index_bak;
				m_Opening = op_bak;
				
				ret = 2;
				
				m_LastException=ex;
			}
			
			return ret;
		}
		
		/// <summary>
		/// 重新打开记录集（排序，重新查询记录等） 
		/// </summary>
		/// <returns>成功返回0，否则返回失败的代码</returns>
		public override int ReOpen()
		{
			int ret = 0;
			
			if(m_Opening)
			{
				// Clearing m_Opening lets Open pass its already-open check while the old table,
				// builder and adapter are kept aside.
				m_Opening=false;
				DataTable	dt_bak = m_Dt;
				MySqlCommandBuilder		cmd_bak = m_Cmdbld;
				MySqlDataAdapter		da_bak = m_Da;
				
				// Open's own backups capture m_Opening as false along with the old objects. On
				// failure Open restores those objects and this method sets m_Opening back to true,
				// so the recordset stays open on its previous data.
				ret = Open();
				
				if(ret==0)
				{
					// The old objects are disposed only once the new ones are in place.
					dt_bak.Dispose();
					cmd_bak.Dispose();
					da_bak.Dispose();
					
					return ret;
				}
				m_Opening=true;
				return ret;
			}
			
			// A closed recordset is simply opened.
			return Open();
		}
		#endregion

		#region 提交修改
		/// <summary>
		/// Writes the table's added, changed and deleted rows back through the adapter and its
		/// command builder. Returns 1 when the recordset is not open and 2 on a failure.
		/// </summary>
		public override int Update()
		{
			if(!m_Opening)
			{
				return 1;
			}
			try
			{
				m_Da.Update(m_Dt);
				// LastException is cleared only on success, so after a 0 return it holds no
				// earlier error.
				m_LastException = null;
				return 0;
			}
			catch(Exception ex)
			{
				m_LastException = ex;
				return 2;
			}
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// 上下方向
	/// </summary>
	public enum UpDownType
	{
		/// <summary>
		/// Values follow declaration order, so UP is 0 and Down is 1.
		/// </summary>
		UP,
		Down
	}
}
