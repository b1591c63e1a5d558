/*
 * Runs SQL text against SQL Server and returns either a live reader or a filled DataTable; on any
 * failure both methods log the SQL and the exception at debug level and return null, so callers
 * must check for null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using static Loglib.LogWriter;

namespace Database
{
  /// <summary>
  /// SQL Server数据库访问类
  /// </summary>
  public class SqlDatabase
  {
    /// <summary>
    /// The reader closes its connection when it is closed.
    /// </summary>
    public static SqlDataReader GetDataReader(string strSql, string cnString)
    {
      SqlConnection conn = new SqlConnection(cnString);
      try
      {
        conn.Open();
        SqlCommand cmd = new SqlCommand(strSql, conn);
        return cmd.ExecuteReader(CommandBehavior.CloseConnection);
      }
      catch (Exception e)
      {
        // No reader exists yet to own the connection here, so it is closed directly.
        conn.Close();
        Log.WriteLog("SqlString:" + strSql, LogType.Debug);
        Log.WriteLog(e, LogType.Debug);
        return null;
      }
    }

    public static DataTable GetDataTable(string strSql, string cnString)
    {
      try
      {
        // The adapter opens and closes its own connection from the string during Fill.
        using (SqlDataAdapter adapter = new SqlDataAdapter(strSql, cnString))
        {
          DataTable dt = new DataTable();
          adapter.Fill(dt);
          return dt;
        }
      }
      catch (Exception e)
      {
        Log.WriteLog("SqlString:" + strSql, LogType.Debug);
        Log.WriteLog(e, LogType.Debug);
        return null;
      }
    }
  }
}
