/*
 * Implements a MySQL data-access layer behind IDataBase. One of the initial overloads stores a
 * connection string, and each ordinary query method then opens its own short-lived connection in a
 * using block, runs one command or adapter fill, and returns a count, scalar, DataTable or
 * DataSet. Before running, most methods rewrite the SQL text so @-style parameter markers become
 * ?-style and square brackets disappear, and GetParamList renames dictionary keys the same way so
 * the names match. Most failures are caught, optionally logged through LogHelper with the SQL
 * text, and turned into -1, null or false. The ...Trans methods instead share one connection and
 * transaction held in fields, so BeginTrans must come first and CommitTrans or RollbackTrans must
 * end the sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
namespace FactoryDataBase
{
    /// <summary>
    /// Holds no open connection between calls except during a transaction. connStr must be set
    /// through initial before any query method is used.
    /// </summary>
    class MySqlData : IDataBase
    {
        /// <summary>
        /// Set only by BeginTrans and cleared by CommitTrans or RollbackTrans. The ...Trans methods
        /// attach it to their commands when it is not null.
        /// </summary>
        MySqlTransaction transaction = null;
        /// <summary>
        /// The single shared connection for transactional work. While it is non-null, BeginTrans
        /// refuses to start another transaction, so only one transaction per instance can be
        /// active.
        /// </summary>
        MySqlConnection connTrans;

        /// <summary>
        /// Used to build a fresh MySqlConnection in every non-transactional method and in
        /// BeginTrans. It stays empty until one of the initial overloads runs.
        /// </summary>
        string connStr = "";//数据库连接字符串

        public MySqlData()
        {
        }

        private string GetCombineSQL(Dictionary<string, object> likeParam)
        {
            string strSql = "";//查询条件 
            try
            {
                foreach (KeyValuePair<string, object> dicl in likeParam)
                {
                    // The first entry starts the string without a leading AND. Later entries are
                    // appended with one.
                    if (string.IsNullOrEmpty(strSql))
                        strSql = dicl.Value + " LIKE  CONCAT(" + dicl.Key + ",'%')";
                    else
                        strSql += " AND " + dicl.Value + " LIKE  CONCAT(" + dicl.Key + ",'%')";
                }
            }
            catch (Exception e)
            {
                // Logging here does not depend on an isLog flag. Whatever was built before the
                // exception is still returned.
                LogHelper.LogWriteFunc(e.Message);
            }
            return strSql;
        }
        #region MySql公共方法
        /// <summary>
        /// Accepts a ready-made connection string as is, unlike the overload below, which assembles
        /// one.
        /// </summary>
        public void initial(string connStr)
        {
            this.connStr = connStr;
        }

        /// <summary>
        /// Builds one MySqlParameter per dictionary entry, in enumeration order. The array is
        /// returned as Object[] so the AddRange(Array) calls below can accept it directly.
        /// </summary>
        public Object[] GetParamList(Dictionary<string, object> parameters)
        {
            try
            {
                MySqlParameter[] param = new MySqlParameter[parameters.Count];
                int i = 0;
                foreach (KeyValuePair<string, object> k in parameters)
                {
                    // Keys get the same @ to ? rename as the SQL text, so "@id" in the dictionary
                    // matches "?id" in the rewritten statement. Values pass through
                    // DataBaseFactory.ConvertEmptyOrNull before binding.
                    MySqlParameter mp = new MySqlParameter(k.Key.Replace("@", "?"),DataBaseFactory.ConvertEmptyOrNull(k.Value ));
                    param[i] = mp;
                    i++;
                }
                return (param);
            }
            catch (Exception e)
            {
                LogHelper.LogWriteFunc(e.Message);
                // Callers do not check for this null and pass it straight to AddRange.
                return null;
            }

        }

        /// <summary>
        /// Assembles a connection string with pooling=false and charset=utf8. Each Open therefore
        /// creates a new physical connection rather than reusing a pooled one.
        /// </summary>
        public void initial(string ip, string name, string uid, string password, int port)
        {
            connStr = "server=" + ip + ";user id="
                    + uid + ";password=" + password + ";database=" + name + ";port=" + port + ";pooling=false;charset=utf8";
        }

        /// <summary>
        /// Returns the affected-row count, or -1 after any exception. A caller cannot tell a
        /// failure from a legitimate -1 except through the log.
        /// </summary>
        public int ExecuteNonQuery(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    // The rewrite chain turns "@" into "?", strips "[" and "]", and then restores
                    // "??" to "@@" so MySQL system variables survive. For example, "SELECT
                    // @@IDENTITY FROM [t] WHERE id=@id" first becomes "SELECT ??IDENTITY FROM [t]
                    // WHERE id=?id" and ends as "SELECT @@IDENTITY FROM t WHERE id=?id".
                    MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), myConnection);
                    myConnection.Open();
                    if (parameters != null)
                    {
                        comm.Parameters.AddRange(GetParamList(parameters));
                    }
                    int rows = comm.ExecuteNonQuery();
                    return rows;
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// Returns the first column of the first row. After an exception it returns a boxed int -1
        /// rather than null.
        /// </summary>
        public object ExecuteScalar(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), myConnection);

                    myConnection.Open();
                    if (parameters != null)
                    {
                        comm.Parameters.AddRange(GetParamList(parameters));
                    }
                    return comm.ExecuteScalar();
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// Returns only the first table of the fill, which is named "ds", so any later result sets
        /// from a multi-statement query are dropped. Returns null on failure.
        /// </summary>
        public DataTable ExecuteQuery(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                //将查询结果取回并放置到DataSet中

                //将命令对象取回数据的适配器
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    DataSet mydataset = new DataSet();
                    //===event===打开数据库方法
                    myConnection.Open();
                    // The connection is opened explicitly before the fill, so the adapter leaves
                    // it open and the using block closes it.
                    MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), myConnection);
                    if (parameters != null)
                    {
                        mySqlDataAdapter.SelectCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    mySqlDataAdapter.Fill(mydataset, "ds");
                    return mydataset.Tables[0];
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        /// <summary>
        /// Builds "SELECT field FROM tableName [WHERE condition] Limit record" from raw text. For
        /// example, record=10, field="*", tableName="t" and condition="id&gt;?id" give "SELECT *
        /// FROM t WHERE id&gt;?id Limit 10".
        /// </summary>
        public DataTable ExecuteTopQuery(int record, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(condition))
            {
                strSql.AppendFormat("SELECT {0} FROM {1} WHERE {2} Limit {3}", field, tableName, condition, record);
            }
            else
            {
                strSql.AppendFormat("SELECT {0} FROM {1}  Limit {2}", field, tableName, record);
            }
            try
            {
                using (MySqlConnection conn = new MySqlConnection(this.connStr))
                {
                    DataSet ds = new DataSet();
                    // StringBuilder.Replace changes strSql in place, so the logged SQL in the
                    // catch block shows the rewritten ?-form, not the original.
                    MySqlCommand cmd = new MySqlCommand(strSql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@").ToString(), conn);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                    }

                    // The connection is never opened here. Fill opens and closes it itself because
                    // it finds it closed.
                    MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + strSql);
                }
                return null;
            }

        }

        /// <summary>
        /// Only tests whether the given credentials can open a connection. The connection string it
        /// builds is local, so connStr is not changed and later calls still use the previous
        /// settings.
        /// </summary>
        public bool ExecuteConnection(string ip, string name, string uid, string password, int port, bool isLog)
        {
            try
            {
                string connstr = "server=" + ip + ";user id="
                    + uid + "; password=" + password + "; database=" + name + ";port=" + port + "; pooling=false;charset=utf8";
                using (MySqlConnection myConnection = new MySqlConnection(connstr))
                {
                    myConnection.Open();
                    return true;
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message);
                }
                return false;
            }
        }


        /// <summary>
        /// Writes the Added, Modified and Deleted rows of customers back to the table selected by
        /// sql, and returns the number of rows the adapter updated. The select must identify a key
        /// column for the generated UPDATE and DELETE commands to work.
        /// </summary>
        public int ExecuteCreateUpdate(string sql, DataTable customers, bool isLog)
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    MySqlDataAdapter da = new MySqlDataAdapter();
                    MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), myConnection); //从数据库返回一个表也   
                    //建立插入、修改、删除命令   
                    da.SelectCommand = comm;
                    // The variable is never read again, but constructing the builder registers it
                    // with the adapter. Update relies on that to generate the INSERT, UPDATE and
                    // DELETE statements from the select.
                    MySqlCommandBuilder cmdBuilder = new MySqlCommandBuilder(da);
                    myConnection.Open();
                    int count = da.Update(customers); //填充DataSet，返回执行成功记录数
                    return count;
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        public DataTable ExecuteLikeQuery(string sql, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {

                sql = string.Format(" {0} LIKE CONCAT({1},'%')", sql, condition);
                //将查询结果取回并放置到DataSet中        
                using (MySqlConnection conn = new MySqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    MySqlCommand cmd = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), conn);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                    }
                    MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    // By this point sql already holds the formatted LIKE text, so that form is
                    // what gets logged.
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return null;

            }
        }

        /// <summary>
        /// currPage counts from 1. The offset is pageSize*(currPage-1), so currPage=3 and
        /// pageSize=20 give "Limit 40,20", rows 41 to 60. This overload always orders by id DESC,
        /// so the table needs an id column.
        /// </summary>
        public DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            string strSql = "";
            if (String.IsNullOrEmpty(condition))
                strSql = "SELECT " + field + " FROM " + tableName
                    + " ORDER BY id DESC Limit " + pageSize * (currPage - 1) + "," + pageSize;
            else
                strSql = "SELECT " + field + " FROM " + tableName
                    + " WHERE " + condition + " ORDER BY id DESC Limit " + pageSize * (currPage - 1) + "," + pageSize;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(this.connStr))
                {
                    DataSet ds = new DataSet();
                    MySqlCommand cmd = new MySqlCommand(strSql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@").ToString(), conn);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                    }

                    MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + strSql);
                }
                return null;
            }
        }

        /// <summary>
        /// Same paging as the overload above, but orderField is inserted verbatim after ORDER BY.
        /// It may therefore carry a direction, such as "createTime DESC".
        /// </summary>
        public DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, string orderField, Dictionary<string, object> parameters, bool isLog)
        {
            string strSql = "";
            if (String.IsNullOrEmpty(condition))
                strSql = "SELECT " + field + " FROM " + tableName
                    + " ORDER BY " + orderField + " Limit " + pageSize * (currPage - 1) + "," + pageSize;
            else
                strSql = "SELECT " + field + " FROM " + tableName
                    + " WHERE " + condition + " ORDER BY " + orderField + " Limit " + pageSize * (currPage - 1) + "," + pageSize;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(this.connStr))
                {
                    DataSet ds = new DataSet();
                    MySqlCommand cmd = new MySqlCommand(strSql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@").ToString(), conn);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                    }
                    MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + strSql);
                }
                return null;
            }
        }

        /// <summary>
        /// proName is passed without the @/bracket rewrite, but the parameter names still go
        /// through GetParamList. The whole DataSet is returned, so each result set of the procedure
        /// becomes its own table.
        /// </summary>
        public DataSet ExecuteProcedureQuery(string proName, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                DataSet ds = new DataSet();

                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    MySqlCommand myCommand = new MySqlCommand(proName, myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    MySqlDataAdapter myAdapter = new MySqlDataAdapter(myCommand);
                    myAdapter.Fill(ds);
                }
                return ds;
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the boxed ExecuteNonQuery count. On failure it returns null rather than the -1
        /// used by the SQL-text methods.
        /// </summary>
        public object ExecuteProcedureCommand(string proName, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                object result;
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    MySqlCommand myCommand = new MySqlCommand(proName, myConnection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    myConnection.Open();
                    result = myCommand.ExecuteNonQuery();
                }
                return result;
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message);
                }
                return null;
            }

        }

        /// <summary>
        /// "show tables" returns a column whose name depends on the database. Renaming the first
        /// column to TABLE_NAME gives callers a fixed name to read. If ExecuteQuery failed, null is
        /// passed through.
        /// </summary>
        public DataTable ExecuteShemaTableName(bool isLog)
        {
            DataTable dt = ExecuteQuery("show tables", null, isLog);
            if (dt != null)
                dt.Columns[0].ColumnName = "TABLE_NAME";
            return dt;
        }

        /// <summary>
        /// Adds the LIKE conditions from GetCombineSQL with WHERE if sql has none, or with AND if
        /// it does, and leaves sql unchanged when likeParam is empty. A null likeParam throws
        /// inside the try, so the method logs if isLog and returns -1.
        /// </summary>
        public int ExecuteLikeNonQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // The search ignores case, so "where" or "Where" anywhere in the text counts as an
                // existing WHERE clause.
                if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) == -1 && likeParam.Count > 0)
                    sql += " WHERE " + GetCombineSQL(likeParam);
                else if (likeParam.Count > 0)
                {
                    sql += " AND " + GetCombineSQL(likeParam);
                }
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    myConnection.Open();
                    MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@").ToString(), myConnection);
                    if (parameters != null)
                    {
                        comm.Parameters.AddRange(GetParamList(parameters));
                    }
                    return comm.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// Query counterpart of ExecuteLikeNonQuery: it appends the same WHERE or AND clause and
        /// returns the first table, or null on failure.
        /// </summary>
        public DataTable ExecuteLikeQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) != -1 && likeParam.Count > 0)
                    sql += " AND " + GetCombineSQL(likeParam);
                else if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) == -1 && likeParam.Count > 0)
                {
                    sql += " WHERE " + GetCombineSQL(likeParam);
                }
                //将查询结果取回并放置到DataSet中        
                using (MySqlConnection conn = new MySqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    MySqlCommand cmd = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@").ToString(), conn);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                    }
                    MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        /// <summary>
        /// Same rewrite and parameter binding as ExecuteQuery, but it returns the full DataSet, so
        /// multiple result sets stay available. Fill opens and closes the connection itself.
        /// </summary>
        public DataSet ExecuteQueryDataSet(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                //将查询结果取回并放置到DataSet中

                //将命令对象取回数据的适配器
                using (MySqlConnection myConnection = new MySqlConnection(connStr))
                {
                    DataSet mydataset = new DataSet();
                    MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), myConnection); //从数据库返回一个表也     
                    if (parameters != null)
                    {
                        comm.Parameters.AddRange(GetParamList(parameters));
                    }
                    MySqlDataAdapter da = new MySqlDataAdapter(comm); //填充DataSet，返回执行成功记录数     
                    da.Fill(mydataset);
                    return mydataset;
                }
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        #endregion

        #region Mysql事务处理

        /// <summary>
        /// Returns false without side effects if a transaction is already active. If the open
        /// fails, connTrans is reset to null so a later call can try again.
        /// </summary>
        public bool BeginTrans(IsolationLevel Level)
        {
            if (connTrans != null)
                return false;
            connTrans = new MySqlConnection(connStr);
            try
            {
                connTrans.Open();
            }
            catch (Exception e)
            {
                connTrans = null;
                LogHelper.LogWriteFunc(e.Message);
                return false;
            }
            // This call is outside the try, so its exceptions reach the caller instead of turning
            // into false.
            transaction = connTrans.BeginTransaction(Level);
            return true;
        }

        /// <summary>
        /// Returns false if no transaction is active. If Commit throws, the fields stay set and the
        /// connection stays open, so RollbackTrans is what then releases them and lets BeginTrans
        /// run again.
        /// </summary>
        public bool CommitTrans()
        {
            if (connTrans == null)
                return false;
            try
            {

                transaction.Commit();
                connTrans.Close();
                transaction = null;
                connTrans = null;
            }
            catch (Exception e)
            {
                LogHelper.LogWriteFunc(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing without an active transaction. The finally block closes the connection and
        /// clears both fields even if Rollback throws, and that exception still propagates because
        /// nothing here catches it.
        /// </summary>
        public void RollbackTrans()
        {
            if (connTrans == null)
                return;

            try
            {
                transaction.Rollback();
            }
            finally
            {
                connTrans.Close();
                transaction = null;
                connTrans = null;
            }
        }

        /// <summary>
        /// Runs on the shared connTrans without disposing it, so several calls can share one
        /// transaction. Without a prior BeginTrans the command has no open connection, execution
        /// throws, and the boxed -1 is returned.
        /// </summary>
        public object ExecuteScalarTrans(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), connTrans);
                if (transaction != null)
                    comm.Transaction = transaction;

                if (parameters != null)
                {
                    comm.Parameters.AddRange(GetParamList(parameters));
                }
                return comm.ExecuteScalar();
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// Transactional counterpart of ExecuteNonQuery. It returns the affected-row count, or -1
        /// on failure, including when no transaction has been started.
        /// </summary>
        public int ExecuteNonQueryTrans(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), connTrans);
                if (transaction != null)
                    comm.Transaction = transaction;

                if (parameters != null)
                {
                    comm.Parameters.AddRange(GetParamList(parameters));
                }
                return comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// Transactional counterpart of ExecuteCreateUpdate. The select command runs on connTrans
        /// within the active transaction, and the connection stays open for later ...Trans calls.
        /// </summary>
        public int ExecuteCreateUpdateTrans(string sql, DataTable customers, bool isLog)
        {
            try
            {

                MySqlCommand comm = new MySqlCommand(sql.Replace("@", "?").Replace("[", "").Replace("]", "").Replace("??", "@@"), connTrans);  //从数据库返回一个表也 

                MySqlDataAdapter da = new MySqlDataAdapter();
                if (transaction != null)
                    comm.Transaction = transaction;
                //建立插入、修改、删除命令   
                da.SelectCommand = comm;

                // As in ExecuteCreateUpdate, creating the builder is what supplies the insert,
                // update and delete commands that Update needs.
                MySqlCommandBuilder cmdBuilder = new MySqlCommandBuilder(da);
                int count = da.Update(customers);  //填充DataSet，返回执行成功记录数  
                return count;
            }
            catch (Exception e)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(e.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }
        #endregion


        #region 数据类型
        /// <summary>
        /// Lists the name of each MySqlDbType member in the order Enum.GetValues returns them, for
        /// callers that offer column types as text.
        /// </summary>
        public List<string> GetDataType()
        {
            List<string> dataType = new List<string>();
            foreach (var table in Enum.GetValues(typeof(MySqlDbType)))
            {
                dataType.Add(table.ToString());
            }
            return dataType;
        }
        #endregion
    }
}
