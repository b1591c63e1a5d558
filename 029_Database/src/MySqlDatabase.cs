/*
 * Static MySQL query entry points that run SQL through MySqlHelper and log the SQL text and any
 * exception at debug level. Failures never throw to the caller: they return null and store the
 * exception in one static last-exception slot, which every successful call clears. Callers
 * therefore check for null and then read LastException. The transaction overload of GetDataTable
 * goes through MySqlRecordset instead and leaves that slot untouched.
 */
using MySql.Data.MySqlClient;
using static Loglib.LogWriter;
using System;
using System.Data;
using System.Text;
using System.Data.Common;


namespace Database
{
  /// <summary>
  /// MySQL数据库访问类
  /// </summary>
  public class MySqlDatabase
  {
    public MySqlDatabase()
    {

    }

    /// <summary>
    /// The reader is opened with CloseConnection behaviour, so the caller must close the returned
    /// reader to release its connection. Any error gives null.
    /// </summary>
    public static MySqlDataReader GetDataReader(string strSql, string cnString, params MySqlParameter[] cmdParms)
    {
      try
      {
        MySqlDataReader reader = MySqlHelper.ExecuteReader(cnString,CommandType.Text, strSql,cmdParms);
        m_LastException = null;
        return reader;
      }
      catch (Exception e)
      {
        m_LastException = e;
        Log.WriteLog("SqlString:"+strSql,LogType.Debug);
        Log.WriteLog(e,LogType.Debug);
        return null;
      }
    }
    
  
    public static DataTable GetDataTable(string strSql, string cnString, params MySqlParameter[] cmdParms)
    {
      DataTable dt;
      try
      {
        // Only the first result table is kept. If the statement yields no result set, indexing
        // Tables[0] throws and the catch makes the method return null.
        DataSet ds = MySqlHelper.GetDs(cnString, CommandType.Text, strSql,cmdParms);
        m_LastException = null;

        if(ds != null)
        {
          dt  = ds.Tables[0];
        }
        else
        {
          dt = null;
        }
      }
      catch (Exception e)
      {
        dt = null;
        m_LastException = e;
        Log.WriteLog("SqlString:"+strSql,LogType.Debug);
        Log.WriteLog(e,LogType.Debug);
      }

      return dt;
    }

    public static DataTable GetDataTable(string strSql, MySqlTrans trans)
    {
      // An empty SQL string returns null without opening anything.
      if(strSql.Length <= 0)
        return null;

      MySqlRecordset rs = new MySqlRecordset();
      rs.Open(strSql.ToString(),trans);

      DataTable MyDataTable = rs.DataTable;
      rs.Close();
      return MyDataTable;
    }

    /// <summary>
    /// Finds the neighbouring primary key value. UP returns the smallest key greater than
    /// primaryValue and Down the largest smaller one, each further narrowed by strWhere when it is
    /// non-empty. For example, with keys 3, 7 and 9 and primaryValue 7, UP yields 9 and Down yields
    /// 3. The result is null when there is no neighbour, for any other enum value, or on error.
    /// </summary>
    public static object GetUpDownPrimaryValue(string tableName,string primaryKey,string primaryValue,string strWhere,UpDownType type,string cnString)
    {
      StringBuilder strSql = new StringBuilder();
      object obj;

      try
      {
        switch(type)
        {
          case UpDownType.UP:
            strSql.AppendFormat("select {1} from {0} where {1}>(select {1} from {0} where {1}=@primaryValue limit 1)",tableName,primaryKey);
            if(strWhere.Length > 0)
            {
              strSql.AppendFormat(" AND {0} ",strWhere);
            }
            strSql.AppendFormat(" order by {0} asc limit 1",primaryKey);
            break;
          case UpDownType.Down:
            strSql.AppendFormat("select {1} from {0} where {1}<(select {1} from {0} where {1}=@primaryValue limit 1)",tableName,primaryKey);
            if(strWhere.Length > 0)
            {
              strSql.AppendFormat(" AND {0} ",strWhere);
            }
            strSql.AppendFormat(" order by {0} desc limit 1",primaryKey);
            break;
          default:
            // This return skips the bookkeeping, so LastException keeps whatever the previous call
            // left there.
            return null;

        }
        obj = MySqlHelper.ExecuteScalar(cnString,CommandType.Text,strSql.ToString(),MySqlHelper.MakeParam("@primaryValue",primaryValue));
        m_LastException = null;
      }
      catch(Exception e)
      {
        obj = null;
        m_LastException = e;
        Log.WriteLog("SqlString:"+strSql,LogType.Debug);
        Log.WriteLog(e,LogType.Debug);
      }
      return obj;
    }

    /// <summary>
    /// 测试连接字符串的可用性
    /// </summary>
    /// <param name="connString">连接字符串</param>
    /// <returns></returns>
    public static bool TestConnection(string connString)
    {
      // The finally block closes and disposes the connection on both outcomes. An open failure is
      // reported only as false and is not recorded in LastException.
      MySqlConnection conn = new MySqlConnection(connString);
      try
      {
        conn.Open();
        return true;
      }
      catch
      {
        return false;
      }
      finally
      {
        conn.Close();
        conn.Dispose();
      }
    }

    /// <summary>
    /// Because it is static, the slot is shared by every caller in the process and holds the
    /// outcome of whichever call finished last.
    /// </summary>
    public static Exception LastException
    {
      get
      {
        return m_LastException;
      }
      set
      {
        lock(m_LastExceptionLock)
        {
          m_LastException = value;
        }
      }

    }

    private static Exception m_LastException;
    private static readonly object m_LastExceptionLock = new object();
  }

}
