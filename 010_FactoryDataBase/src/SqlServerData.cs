/*
 * Runs SQL Server commands for callers that pass SQL text, table and field fragments, and named
 * parameter values as dictionaries. Each dictionary of parameters becomes SqlParameter objects
 * through GetParamList, and the LIKE helpers add prefix-match clauses built by GetCombineSQL
 * before running. Methods without the Trans suffix open and dispose their own connection on every
 * call. The Trans methods share one connection and transaction, held in two fields, which live
 * from BeginTrans until CommitTrans or RollbackTrans. Failures are caught, logged when isLog is
 * set, and turned into -1, null or false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace FactoryDataBase
{
    
    /// <summary>
    /// SQL Server implementation of IDataBase. Connection settings come from initial, so one of the
    /// two initial overloads has to run before any method that opens connStr.
    /// </summary>
    class SqlServerData : IDataBase
    {

        private String GetCombineSQL(Dictionary<string, object> likeParam)
        {
            string combineSql = "";

            try
            {
                foreach (var param in likeParam)
                {
                    // An empty combineSql marks the first entry, so that entry gets no leading
                    // AND.
                    if (string.IsNullOrEmpty(combineSql))
                        combineSql = param.Value + " LIKE " + param.Key + "+'%'";
                    else
                        combineSql = combineSql + " AND " + param.Value + " LIKE " + param.Key + "+'%'";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogWriteFunc(ex.Message);
            }
            return combineSql;
        }
        #region 公用
        /// <summary>
        /// Turns each key/value pair into a SqlParameter whose name is the key, after passing the
        /// value through DataBaseFactory.ConvertEmptyOrNull. The result is typed object[] so it can
        /// go straight into SqlParameterCollection.AddRange. An empty dictionary gives an empty
        /// array, and AddRange then adds nothing.
        /// </summary>
        public object[] GetParamList(Dictionary<string, object> parameters)
        {
            try
            {
                // The array is sized from Count up front, and i is the next free slot. Dictionary
                // keys are unique, so no parameter name repeats.
                SqlParameter[] sqlParams = new SqlParameter[parameters.Count];
                int i = 0;
                foreach (var pair in parameters)
                {
                    SqlParameter sqlParam = new SqlParameter(pair.Key, DataBaseFactory.ConvertEmptyOrNull(pair.Value));
                    sqlParams[i] = sqlParam;
                    i++;
                }
                return sqlParams;
            }
            catch (Exception ex)
            {
                LogHelper.LogWriteFunc(ex.Message);
                // If null comes back here, the caller's AddRange throws ArgumentNullException, and
                // the caller's own catch turns that into its failure value.
                return null;
            }
        }
        #endregion

        #region 成员变量
        //公开变量
        private string connStr = "";
        #endregion
        #region 初始化
        /// <summary>
        /// connStr keeps its initial empty value until initial is called.
        /// </summary>
        public SqlServerData()
        {

        }
        /// <summary>
        /// SqlServer数据库对象初始化
        /// </summary>
        /// <param name="connStr">数据库连接字符串</param>
        public void initial(string connStr)
        {
            // The string is stored as given and is only used when a later call opens a connection.
            this.connStr = connStr;

        }

        public void initial(string ip, string name, string uid, string password, int port)
        {
            // Builds the string from its parts. For example, ip "srv", name "db" gives "Data
            // Source=srv;Initial Catalog=db;User ID=...;password=...". The same format is built
            // again in ExecuteConnection.
            this.connStr = "Data Source=" + ip + ";Initial Catalog=" + name + ";User ID=" + uid + ";password=" + password + "";
        }
        #endregion

        #region 公开的函数

        /// <summary>
        /// 执行带多参数的插入、更新或删除语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="parameters">parameters字典，key为属性，value为值</param>
        /// <returns>返回改变记录数</returns>
        public int ExecuteNonQuery(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            // Stays 0 unless ExecuteNonQuery runs, and -1 is returned on any exception.
            int reslut = 0;
            try
            {
                // The using block closes the connection on every path, including returns from
                // inside it and thrown exceptions.
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    // The connection is opened explicitly because SqlCommand.ExecuteNonQuery needs
                    // an open connection. The adapter-based methods below skip this step because
                    // Fill opens and closes the connection itself.
                    conn.Open();
                    SqlCommand myCommand = new SqlCommand(sql, conn);

                    // A null dictionary means the SQL has no parameters. Every @name used in the
                    // SQL must have a matching key here.
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    reslut = myCommand.ExecuteNonQuery();
                }
                return reslut;
            }
            catch (Exception ex)
            {
                // isLog only controls whether the error and the SQL text are logged. The -1 result
                // is returned either way.
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }

        }

        /// <summary>
        /// 执行SQL语句，返回第一条记录的第一个字段的内容
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回第一条记录的第一个字段的内容</returns>
        public object ExecuteScalar(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    // Returns null when the query yields no rows, and DBNull when the first column
                    // of the first row is NULL.
                    return myCommand.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                // On failure, -1 is boxed into the object result. A caller must therefore tell a
                // real scalar -1 apart from an error by context.
                return -1;
            }
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回DataTable数据集</returns>
        public DataTable ExecuteQuery(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    // No explicit Open is needed here, because SqlDataAdapter.Fill opens the
                    // closed connection and closes it again.
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    // Only the first result set is returned. If the statement produces no result
                    // set, Tables[0] throws, and the catch returns null.
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        /// <summary>
        /// Checks connectivity with the given parts without changing connStr. It returns true once
        /// Open succeeds, and the using block then closes the test connection.
        /// </summary>
        public bool ExecuteConnection(string ip, string name, string uid, string password, int port, bool isLog)
        {
            try
            {
                string strConn = "Data Source=" + ip + ";Initial Catalog=" + name + ";User ID=" + uid + ";password=" + password + "";
                using (SqlConnection conn = new SqlConnection(strConn))
                {
                    conn.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message);
                }
                return false;
            }
        }

        public DataTable ExecuteTopQuery(int record, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // With a null or empty condition the WHERE clause is left out. For example, record
                // 10, field "*", table "T", condition "A=@a" gives "SELECT TOP 10 * FROM T WHERE
                // A=@a ".
                if (!string.IsNullOrEmpty(condition))
                    sql.AppendFormat("SELECT TOP {0} {1} FROM {2} WHERE {3} ", record, field, tableName, condition);
                else
                    sql.AppendFormat("SELECT TOP {0} {1} FROM {2} ", record, field, tableName);
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    SqlCommand myCommand = new SqlCommand(sql.ToString(), conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    // sql is the StringBuilder, so its current text is written to the log.
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        /// <summary>
        /// 插入新纪录
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="customers">DataTable</param>
        public int ExecuteCreateUpdate(string sql, DataTable customers, bool isLog)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    // The adapter starts empty. Its SelectCommand is set next, so that
                    // SqlCommandBuilder can derive the insert, update and delete commands from it.
                    SqlDataAdapter ada = new SqlDataAdapter();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    ada.SelectCommand = myCommand;
                    // The builder has to exist before Update. It registers with the adapter and
                    // supplies the generated commands for each changed row in customers. The
                    // select SQL therefore needs to return the table's key column.
                    SqlCommandBuilder sqlBuilder = new SqlCommandBuilder(ada);
                    conn.Open();

                    // Update writes every added, modified or deleted row of customers and returns
                    // the number of rows affected.
                    int result = ada.Update(customers);
                    return result;
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        public DataTable ExecuteLikeQuery(string sql, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // Appends a prefix match to the caller's SQL, which must end with the column being
                // matched. For example, sql "SELECT * FROM T WHERE Name" and condition "@n" give "
                // SELECT * FROM T WHERE Name LIKE @n +'%'". The @n value is still supplied through
                // parameters.
                sql = string.Format(" {0} LIKE {1} +'%'", sql, condition);
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    SqlCommand myCommand = new SqlCommand(sql.ToString(), conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        /// <summary>
        /// Pages rows newest first by id. Each page after the first skips the ids of all earlier
        /// pages with NOT IN. For example, currPage 3 and pageSize 10 exclude the top 20 ids and
        /// take the next 10, which are rows 21 to 30. The table must have an id column.
        /// </summary>
        public DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            string sql = "";
            try
            {
                // When there is a condition, it appears both in the inner id subquery and in the
                // outer query. That way the skipped ids and the returned rows come from the same
                // filtered set.
                if (string.IsNullOrEmpty(condition))
                {
                    if (currPage == 1)
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " ORDER BY id DESC ";
                    else
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName + " ORDER BY id DESC ) ORDER BY id DESC ";
                }
                else
                {
                    if (currPage == 1)
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " WHERE " + condition + " ORDER BY id DESC ";
                    else
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName + " WHERE " + condition + " ORDER BY id DESC ) AND " + condition + " ORDER BY id DESC ";
                }
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (SqlException ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }
        /// <summary>
        /// Same NOT IN paging as the other overload, but ordered by the caller's orderField, which
        /// may include a direction such as "CreateTime DESC". For example, currPage 2 and pageSize
        /// 20 skip the first 20 ids in that order.
        /// </summary>
        public DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, string orderField, Dictionary<string, object> parameters, bool isLog)
        {
            string sql = "";
            try
            {
                if (string.IsNullOrEmpty(condition))
                {
                    // Page 1 has no subquery. It still gets its ORDER BY, which is appended below
                    // for every branch.
                    if (currPage == 1)
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " ";
                    else
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName + " order by " + orderField + ") ";

                }
                else
                {
                    if (currPage == 1)
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " WHERE " + condition;
                    else
                        sql = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName + " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName + " WHERE " + condition + " order by " + orderField + " ) AND " + condition;
                }
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    // The ORDER BY is added after the branch is chosen, so all four query shapes
                    // end with the same ordering as the inner subquery.
                    sql = sql + " ORDER BY " + orderField;
                    DataSet ds = new DataSet();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (SqlException ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }

        /// <summary>
        /// Runs a stored procedure whose name is proName and returns every result set it produces,
        /// one DataTable each.
        /// </summary>
        public DataSet ExecuteProcedureQuery(string proName, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    SqlCommand myCommand = new SqlCommand(proName, conn);
                    // StoredProcedure makes the command text a procedure name, and the dictionary
                    // keys must match its parameter names.
                    myCommand.CommandType = CommandType.StoredProcedure;
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);

                }
                // The DataSet is filled inside the using block, and its tables stay usable after
                // the connection is disposed.
                return ds;
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    // No SQL text is added to the log here, only the exception message.
                    LogHelper.LogWriteFunc(ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Runs a stored procedure with no result sets read. The return value is the boxed
        /// affected-row count from ExecuteNonQuery, or null on failure.
        /// </summary>
        public object ExecuteProcedureCommand(string proName, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    SqlCommand myCommand = new SqlCommand(proName, conn);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));

                    }
                    // Unlike the adapter-based methods, ExecuteNonQuery needs an explicit Open.
                    conn.Open();
                    object res = myCommand.ExecuteNonQuery();
                    return res;
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Lists table names by reusing ExecuteQuery, so its null on failure passes straight
        /// through. The result column is renamed from name to TABLE_NAME, and callers read it under
        /// that name.
        /// </summary>
        public DataTable ExecuteShemaTableName(bool isLog)
        {
            DataTable dt = ExecuteQuery("select name from sysobjects where xtype='U' and uid=1", null, isLog);
            if (dt == null)
                return null;
            dt.Columns["name"].ColumnName = "TABLE_NAME";
            return dt;
        }

        public int ExecuteLikeNonQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // The WHERE test is a case-insensitive substring search of the whole SQL text. An
                // empty likeParam leaves sql unchanged, and a null likeParam throws inside the
                // try, which gives -1.
                if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) == -1 && likeParam.Count > 0)
                    sql = sql + " WHERE " + GetCombineSQL(likeParam);
                else if (likeParam.Count > 0)
                    sql = sql + " AND " + GetCombineSQL(likeParam);

                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    return myCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// The same clause building as ExecuteLikeNonQuery, with the two branches in the opposite
        /// order, followed by a query that returns the first result table.
        /// </summary>
        public DataTable ExecuteLikeQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // Because sql is reassigned before the connection is made, the log entry in the
                // catch shows the SQL with the LIKE conditions added.
                if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) != -1 && likeParam.Count > 0)
                    sql = sql + " AND " + GetCombineSQL(likeParam);
                else if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) == -1 && likeParam.Count > 0)
                    sql = sql + " WHERE " + GetCombineSQL(likeParam);

                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }

        }

        /// <summary>
        /// 执行SQL语句，返回DataSet数据集
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回DataSet数据集</returns>
        public DataSet ExecuteQueryDataSet(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    if (parameters != null)
                    {
                        myCommand.Parameters.AddRange(GetParamList(parameters));
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(myCommand);
                    sda.Fill(ds);
                    return ds;
                }
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }





        #region 事务操作
        /// <summary>
        /// Shared by every Trans method. A non-null value means a transaction is in progress, so
        /// only one can be open per instance.
        /// </summary>
        private SqlConnection connTrans = null;
        /// <summary>
        /// The transaction on connTrans. It is set and cleared together with connTrans.
        /// </summary>
        private SqlTransaction transaction = null;

        /// <summary>
        /// 事务开始
        /// </summary>
        /// <param name="Level">数据隔离级别</param>
        /// <returns>成功：true；失败：false</returns>
        public bool BeginTrans(IsolationLevel Level)
        {
            // Returns false without touching the open transaction when one already exists, so
            // nesting is refused.
            if (connTrans != null) return false;
            connTrans = new SqlConnection(connStr);
            try
            {
                connTrans.Open();
            }
            catch (Exception ex)
            {
                // After a failed Open, connTrans is cleared so that a later BeginTrans can try
                // again.
                connTrans = null;
                LogHelper.LogWriteFunc(ex.Message);
                return false;
            }
            transaction = connTrans.BeginTransaction(Level);
            return true;
        }

        /// <summary>
        /// 事务提交
        /// </summary>
        public bool CommitTrans()
        {

            // Returns false when there is no transaction to commit.
            if (connTrans == null)
                return false;
            try
            {
                transaction.Commit();
                connTrans.Close();
                transaction = null;
                connTrans = null;
            }
            catch (Exception ex)
            {
                // If Commit throws, both fields stay set. RollbackTrans can then still be called
                // to roll back and close the connection.
                LogHelper.LogWriteFunc(ex.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 事务回滚
        /// </summary>
        public void RollbackTrans()
        {
            // With no open transaction this method does nothing.
            if (connTrans != null)
            {
                try
                {
                    // There is no catch. An exception from Rollback reaches the caller after the
                    // finally block has run.
                    transaction.Rollback();
                }
                finally
                {
                    // The finally block closes the connection and clears both fields even when
                    // Rollback throws, so BeginTrans can start again.
                    connTrans.Close();
                    transaction = null;
                    connTrans = null;
                }
            }
        }

        /// <summary>
        /// 事务执行SQL语句，返回第一条记录的第一个字段的内容
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回第一条记录的第一个字段的内容</returns>
        public object ExecuteScalarTrans(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            // Uses the shared connTrans without opening or closing it, because its lifetime
            // belongs to BeginTrans, CommitTrans and RollbackTrans. Without a prior BeginTrans,
            // connTrans is null, the execute call throws, and -1 comes back.
            try
            {
                SqlCommand myCommand = new SqlCommand(sql, connTrans);
                // SqlCommand requires the pending transaction to be attached when its connection
                // has one open.
                if (transaction != null)
                    myCommand.Transaction = transaction;
                if (parameters != null)
                {
                    myCommand.Parameters.AddRange(GetParamList(parameters));
                }
                return myCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                // Failure gives a boxed -1, the same as ExecuteScalar.
                return -1;
            }
        }

        /// <summary>
        /// 事务执行插入、更新或删除语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回改变记录数</returns>
        public int ExecuteNonQueryTrans(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            // Runs on the shared transaction connection. The rows changed only become permanent
            // when CommitTrans succeeds.
            try
            {
   
                SqlCommand myCommand = new SqlCommand(sql, connTrans);
                if (transaction != null)
                    myCommand.Transaction = transaction;
                if (parameters != null)
                {
                    myCommand.Parameters.AddRange(GetParamList(parameters));

                }
                return myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }

        /// <summary>
        /// 插入新纪录
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="customers">DataTable</param>
        public int ExecuteCreateUpdateTrans(string sql, DataTable customers, bool isLog)
        {
            try
            {
                // The same SqlCommandBuilder approach as ExecuteCreateUpdate, but on the
                // transaction connection and without Open, because BeginTrans already opened it.
                SqlDataAdapter ada = new SqlDataAdapter();
                SqlCommand myCommand = new SqlCommand(sql, connTrans);
                if (transaction != null)
                    myCommand.Transaction = transaction;
                ada.SelectCommand = myCommand;
                SqlCommandBuilder sqlBuilder = new SqlCommandBuilder(ada);

                int result = ada.Update(customers);
                return result;
            }
            catch (Exception ex)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(ex.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }
        /// <summary>
        /// 得到SQL数据库中字段类型
        /// </summary>
        /// <returns></returns>
        public List<string> GetDataType()
        {
            // One entry per SqlDbType enum value, taken from its name. It needs no connection or
            // initial call.
            List<string> VarTypes = new List<string>();
            foreach (SqlDbType strEnumValue in Enum.GetValues(typeof(SqlDbType)))
            {
                VarTypes.Add(strEnumValue.ToString());
            }
            return VarTypes;
        }
        #endregion


        #endregion
    }
}
