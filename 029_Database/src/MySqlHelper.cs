/*
 * Thin ADO.NET wrappers for MySQL. Each Execute method builds a MySqlCommand and routes it through
 * PrepareCommand, which opens the connection, attaches the optional transaction and adds the
 * parameters. The method then runs the command and clears its parameter collection. The overloads
 * differ in who owns the connection: string overloads create and release their own, connection
 * overloads close the caller's connection after running, and the transaction overload leaves it
 * open for the transaction. A process-wide Hashtable caches parameter arrays by key and hands out
 * clones on every read.
 */
using System;
using System.Data;
using System.Collections;
using MySql.Data.MySqlClient;
using System.Data.Common;

namespace Database
{

  internal class MySqlHelper
  {
    /// <summary>
    /// 将cmdParms缓存到parmCache
    /// </summary>
    /// <param name="cacheKey">参数缓存键</param>
    /// <param name="cmdParms">cachedParms被缓存的参数列表</param>
    public static void CacheParameters(string cacheKey, params MySqlParameter[] cmdParms)
    {
      // Stores the array reference itself and overwrites any earlier entry for the same key.
      // Clones are made only when the array is retrieved.
      parmCache[cacheKey] = cmdParms;
    }

    /// <summary>
    /// Opens a fresh connection and begins a transaction on it. The connection is not closed here;
    /// it stays reachable through the transaction's Connection property, so the caller owns both.
    /// If opening or beginning fails, the connection is disposed and the original exception is
    /// rethrown.
    /// </summary>
    public static MySqlTransaction CreateTrans(string connString)
    {
      MySqlConnection conn = new MySqlConnection(connString);
      try
      {
        if(conn.State != ConnectionState.Open)
        {
          conn.Open();
        }
        return conn.BeginTransaction();
      }
      catch
      {
        conn.Dispose();
        throw;
      }
    }

    /// <summary>
    /// 执行命令,不返回结果集
    /// </summary>
    /// <param name="Conn">一个已经存在的数据库连接</param>
    /// <param name="cmdType">命令类型</param>
    /// <param name="commandText">SQL语句</param>
    /// <param name="cmdParms">MySqlParameter 参数列表，无参则为 null</param>
    /// <returns>受影响的记录数</returns>
    public static int ExecuteNonQuery(MySqlConnection conn, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      using(MySqlCommand cmd = new MySqlCommand())
      {
        PrepareCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
        int val = cmd.ExecuteNonQuery();
        // Clearing empties the collection, so the parameter objects that were passed in are no
        // longer attached to this command.
        cmd.Parameters.Clear();
        // The caller's connection is closed after every call, even if it was already open when
        // passed in. A caller that needs it again must reopen it.
        conn.Close();
        return val;
      }
    }
    /// <summary>
    /// 执行命令,不返回结果集
    /// </summary>
    /// <param name="trans">MySqlTransaction 对象</param>
    /// <param name="cmdType">命令类型</param>
    /// <param name="commandText">SQL语句</param>
    /// <param name="cmdParms">MySqlParameter 参数列表，无参则为 null</param>
    /// <returns>受影响的记录数</returns>
    public static int ExecuteNonQuery(MySqlTransaction trans, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      using(MySqlCommand cmd = new MySqlCommand())
      {
        // Runs on the transaction's own connection and enlists the command. The connection stays
        // open so further commands can join the same transaction before it is committed or rolled
        // back.
        PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, cmdParms);
        int val = cmd.ExecuteNonQuery();
        cmd.Parameters.Clear();
        return val;
      }
    }
    /// <summary>
    /// 执行命令,不返回结果集
    /// </summary>
    /// <param name="connString">连接字符串</param>
    /// <param name="cmdType">命令类型</param>
    /// <param name="commandText">SQL语句</param>
    /// <param name="cmdParms">MySqlParameter 参数列表，无参则为 null</param>
    /// <returns>受影响的记录数</returns>
    public static int ExecuteNonQuery(string connString, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      // The command is disposed in finally and the connection by its using block, so both are
      // released whether the statement succeeds or throws.
      MySqlCommand cmd = new MySqlCommand();
      try
      {
        using(MySqlConnection conn = new MySqlConnection(connString))
        {
          PrepareCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
          int val = cmd.ExecuteNonQuery();
          cmd.Parameters.Clear();
          return val;
        }
      }
      finally
      {
        if(cmd != null)
          cmd.Dispose();
      }
    }

    /// <summary>
    /// 执行命令,返回 DataReader
    /// </summary>
    /// <param name="connString">连接字符串</param>
    /// <param name="cmdType">命令类型</param>
    /// <param name="commandText">SQL语句</param>
    /// <param name="cmdParms">MySqlParameter 参数列表，无参则为 null</param>
    /// <returns>返回一个只读的游标指针</returns>
    public static MySqlDataReader ExecuteReader(string connString, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      MySqlCommand cmd = new MySqlCommand();
      MySqlConnection conn = new MySqlConnection(connString);

      try
      {
        PrepareCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
        // CloseConnection ties the connection's lifetime to the reader, since closing the reader
        // closes the connection. This is why nothing is disposed on the success path.
        MySqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
        cmd.Parameters.Clear();
        return reader;
      }
      catch(Exception ex)
      {
        conn.Close();
        cmd.Dispose();
        // On failure the connection and command are released and callers receive a plain Exception
        // carrying only the original message. The original exception type is not passed on.
        throw new Exception(ex.Message);
      }
    }

    /// <summary>
    /// 执行命令,返回查询结果的第一行第一列
    /// </summary>
    /// <param name="connString">MySqlConnection 对象</param>
    /// <param name="cmdType">命令类型</param>
    /// <param name="commandText">SQL语句</param>
    /// <param name="cmdParms">MySqlParameter 参数列表，无参则为 null</param>
    /// <returns>查询的结果</returns>
    public static object ExecuteScalar(MySqlConnection conn, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      using(MySqlCommand cmd = new MySqlCommand())
      {
        PrepareCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
        // ExecuteScalar returns the first column of the first row. It gives null when there are no
        // rows and DBNull.Value when that cell is SQL NULL.
        object val = cmd.ExecuteScalar();
        cmd.Parameters.Clear();
        conn.Close();
        return val;
      }
    }
    /// <summary>
    /// 执行命令,返回查询结果的第一行第一列
    /// </summary>
    /// <param name="connString">连接字符串</param>
    /// <param name="cmdType">命令类型</param>
    /// <param name="commandText">SQL语句</param>
    /// <param name="cmdParms">MySqlParameter 参数列表，无参则为 null</param>
    /// <returns>查询的结果</returns>
    public static object ExecuteScalar(string connString, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      using(MySqlConnection conn = new MySqlConnection(connString))
      {
        // The connection is disposed by the enclosing using block when the method returns.
        MySqlCommand cmd = new MySqlCommand();
        PrepareCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
        object val = cmd.ExecuteScalar();
        cmd.Parameters.Clear();
        return val;
      }
    }

    /// <summary>
    /// 取出被缓存的Paramers
    /// </summary>
    /// <param name="cacheKey">变量缓存的键值</param>
    /// <returns>被缓存的参数列表</returns>
    public static MySqlParameter[] GetCachedParameters(string cacheKey)
    {
      // A missing key yields null from the Hashtable indexer, so an unknown key returns null
      // rather than throwing.
      MySqlParameter[] cachedParms = (MySqlParameter[])parmCache[cacheKey];

      if(cachedParms == null)
        return null;

      MySqlParameter[] clonedParms = new MySqlParameter[cachedParms.Length];

      for(int i = 0, j = cachedParms.Length; i < j; i++)
        clonedParms[i] = (MySqlParameter)((ICloneable)cachedParms[i]).Clone();

      return clonedParms;
    }

    /// <summary>
    /// Fills a new DataSet with every result set the command returns. The finally block closes and
    /// disposes the connection on success and failure alike. Failures are rethrown as a plain
    /// Exception that keeps only the message.
    /// </summary>
    public static DataSet GetDs(string connString, CommandType cmdType, string cmdText, params MySqlParameter[] cmdParms)
    {
      MySqlCommand cmd = new MySqlCommand();
      MySqlConnection conn = new MySqlConnection(connString);
      try
      {
        PrepareCommand(cmd,conn, null,cmdType,cmdText,cmdParms);
        MySqlDataAdapter da = new MySqlDataAdapter(cmd);
        DataSet ds = new DataSet();
        da.Fill(ds);
        cmd.Parameters.Clear();
        return ds;
      }
      catch(Exception ex)
      {
        throw new Exception(ex.Message);
      }
      finally
      {
        conn.Close();
        conn.Dispose();
      }

    }

    public static MySqlParameter MakeInParam(string ParamName, MySqlDbType DbType, int Size, object Value)
    {
      return MakeParam(ParamName, DbType, Size, ParameterDirection.Input, Value);
    }

    public static MySqlParameter MakeOutParam(string ParamName, MySqlDbType DbType, int Size)
    {
      return MakeParam(ParamName, DbType, Size, ParameterDirection.Output, null);
    }

    /// <summary>
    /// Creates a parameter straight from the string. Unlike the five-argument overload, empty or
    /// whitespace values are not turned into DBNull.
    /// </summary>
    public static MySqlParameter MakeParam(string ParamName, string Value)
    {
      return new MySqlParameter(ParamName,Value);
    }
    /// <summary>
    /// Size is applied only when it is positive; otherwise the size-less constructor is used.
    /// Values that are null, or whose ToString is empty or all whitespace, are sent as DBNull. For
    /// example, "  " becomes DBNull.Value while 0 stays 0.
    /// </summary>
    public static MySqlParameter MakeParam(string ParamName, MySqlDbType DbType, int Size, ParameterDirection Direction, object Value)
    {
      MySqlParameter param;

      if(Size > 0)
        param = new MySqlParameter(ParamName, DbType, Size);
      else
        param = new MySqlParameter(ParamName, DbType);
      param.Direction = Direction;
      if (Value == null || Value.ToString().Trim() == "")
        param.Value = DBNull.Value;
      else
        param.Value = Value;
      return param;
    }

    /// <summary>
    /// 准备执行一个命令
    /// </summary>
    /// <param name="cmd">SqlCommand 对象</param>
    /// <param name="conn">SqlConnection 对象</param>
    /// <param name="trans">SqlTransaction 对象</param>
    /// <param name="cmdType">命令类型, 例如 StoredProcedure</param>
    /// <param name="cmdText">命令文本, 例如:Select * from Products</param>
    /// <param name="cmdParms">执行命令的参数</param>
    private static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, MySqlParameter[] cmdParms)
    {        	
      //判断数据库连接状态
      if (conn.State != ConnectionState.Open)
        conn.Open();

      cmd.Connection = conn;
      cmd.CommandText = cmdText;

      // A transaction is attached only when one is given; the connection and string overloads pass
      // null.
      if (trans != null)
        cmd.Transaction = trans;

      cmd.CommandType = cmdType;

      // An explicit null array adds no parameters. With params, omitting the arguments gives an
      // empty array, which also adds none.
      if (cmdParms != null)
      {
        foreach (MySqlParameter parm in cmdParms)
          cmd.Parameters.Add(parm);
      }

    }

    /// <summary>
    /// 测试连接字符串的可用性
    /// </summary>
    /// <param name="connString">连接字符串</param>
    /// <returns></returns>
    public static bool TestConnection(string connString)
    {
      // Returns true only when Open succeeds, and any exception is reported as false.
      MySqlConnection conn = new MySqlConnection(connString);
      try
      {
        conn.Open();
        conn.Close();
        conn.Dispose();
        return true;
      }
      catch
      {
        return false;
      }
    }
    /// <summary>
    /// The synchronized wrapper serializes writes to this cache, which is shared by every caller in
    /// the process.
    /// </summary>
    private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());
  }


}
