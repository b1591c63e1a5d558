/*
 * Implements IDataBase over OLE DB for a file-based database opened through the Jet 4.0 provider:
 * callers first set a connection string with initial, then run plain, paged, LIKE-filtered or
 * stored-procedure commands. Most methods open a fresh connection per call, turn a parameter
 * dictionary into positional OleDbParameter objects through GetParamList, and return a DataTable,
 * DataSet or count. Most methods catch failures, optionally log them with the SQL text through
 * LogHelper, and return -1, null or false instead of throwing. A separate path keeps one shared
 * connection and transaction in fields: BeginTrans opens them, the Trans methods reuse them, and
 * CommitTrans or RollbackTrans closes and clears them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
namespace FactoryDataBase
{
    class AccessData:IDataBase
    {
        /// <summary>
        /// Empty until one of the initial overloads runs, so any command issued before that fails
        /// to open and takes the method's error return.
        /// </summary>
        private string connStr = "";
        public AccessData()
        {

        }
        /// <summary>
        /// Shared connection for the transaction methods; non-null exactly while a transaction
        /// begun by BeginTrans is pending, and used as the "transaction in progress" flag.
        /// </summary>
        private OleDbConnection connTrans;
        /// <summary>
        /// Transaction opened on connTrans; set and cleared together with it.
        /// </summary>
        private OleDbTransaction transaction = null;
        private string GetCombineSQL(Dictionary<string, object> likeParam)
        {
            string sql = "";
            try
            {
                foreach (KeyValuePair<string, object> d in likeParam)
                {
                    if (string.IsNullOrEmpty(sql)){
                        // The first pair starts the string; every later pair is prefixed with AND,
                        // so no leading AND ever appears.
                        sql = d.Value + " LIKE "+d.Key+"+'%'";
                    }
                    else
                    {
                        sql = sql+" AND "+ d.Value + " LIKE " +d.Key+"+'%'";
                    }
                }
            }
            catch (Exception E)
            {
                LogHelper.LogWriteFunc(E.Message);
            }
            return sql;
        }
        /// <summary>
        /// Returns OleDbParameter[] typed as object[] so the interface stays provider-neutral; each
        /// value first goes through DataBaseFactory.ConvertEmptyOrNull. Returns null after logging
        /// if building fails.
        /// </summary>
        public object[] GetParamList(Dictionary<string, object> parameters)
        {
            try
            {
                // OLE DB text commands bind parameters by position, so the order the dictionary
                // enumerates its pairs is the order of the placeholders they fill.
                OleDbParameter[] commandParameters = new OleDbParameter[parameters.Count];
                int j = 0;
                foreach (KeyValuePair<string, object> d in parameters)
                {
                    // A new parameter object is created on every call, which lets PageQuery add
                    // the same dictionary twice to one collection without reusing an object
                    // already in it.
                    OleDbParameter parameter = new OleDbParameter(d.Key, DataBaseFactory.ConvertEmptyOrNull(d.Value));
                    commandParameters[j] = parameter;
                    j++;
                }
                return commandParameters;
            }
            catch (Exception E)
            {
                LogHelper.LogWriteFunc(E.Message);
                return null;
            }
        }
        public void initial(string connStr)
        {
            this.connStr = connStr;
        }
        /// <summary>
        /// Only name is used, as the data source path; ip, uid, password and port are accepted to
        /// match the interface and ignored.
        /// </summary>
        public void initial(string ip, string name, string uid, string password, int port)
        {
            connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + name;
        }
        /// <summary>
        /// Opens its own connection, runs the statement and returns the affected-row count; -1 on
        /// any exception, with the SQL logged only when isLog is true.
        /// </summary>
        public int ExecuteNonQuery(string OleDb, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(OleDb, conn);
                    // A null dictionary means the statement has no placeholders; an empty one adds
                    // nothing.
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return -1;
            }
        }
        /// <summary>
        /// Returns the first column of the first row, or -1 when an exception is caught.
        /// </summary>
        public object ExecuteScalar(string OleDb, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(OleDb, conn);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return -1;
            }
        }
        /// <summary>
        /// Runs a SELECT and returns only the first result table; null on failure.
        /// </summary>
        public DataTable ExecuteQuery(string OleDb, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(OleDb, conn);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    // The adapter opens and closes the connection itself, which is why no Open
                    // call appears; a statement with no result set makes Tables[0] throw, which
                    // ends in the null return.
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return null;
            }
        }
        /// <summary>
        /// Tests whether the database file in name can be opened, using a throwaway connection
        /// string; the stored connStr is neither used nor changed.
        /// </summary>
        public bool ExecuteConnection(string ip, string name, string uid, string password, int port, bool isLog)
        {
            try
            {
                string Connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + name;
                using (OleDbConnection conn = new OleDbConnection(Connection))
                {
                    conn.Open();
                    return true;
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message);
                }
                return false;
            }
        }
        /// <summary>
        /// Wraps a field list, table and optional WHERE text into SELECT TOP record; e.g. record 5,
        /// "*", "Orders", "Qty &gt; ?" gives "SELECT TOP 5 * FROM Orders WHERE Qty &gt; ? ".
        /// Parameters must match placeholders inside condition.
        /// </summary>
        public DataTable ExecuteTopQuery(int record, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            StringBuilder OleDb = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(condition))
                {
                    // condition is inserted as raw SQL; only values passed through parameters are
                    // bound.
                    OleDb.AppendFormat("SELECT TOP {0} {1} FROM {2} WHERE {3} ", record, field, tableName, condition);
                }
                else
                {
                    OleDb.AppendFormat("SELECT TOP {0} {1} FROM {2} ", record, field, tableName);
                }
                using (OleDbConnection Connection = new OleDbConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(OleDb.ToString(), Connection);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return null;
            }
        }
        /// <summary>
        /// Writes the changed rows of customers back to the table chosen by the SELECT in OleDb and
        /// returns how many rows were affected, or -1 on failure.
        /// </summary>
        public int ExecuteCreateUpdate(string OleDb, DataTable customers, bool isLog)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    OleDbDataAdapter objDa = new OleDbDataAdapter();
                    objDa.SelectCommand = new OleDbCommand(OleDb, conn);
                    // Creating the builder attaches it to the adapter, which then derives INSERT,
                    // UPDATE and DELETE commands from the SELECT; without this line Update has no
                    // commands for changed rows.
                    OleDbCommandBuilder builder = new OleDbCommandBuilder(objDa);
                    conn.Open();
                    // Each row's RowState decides which command runs; unchanged rows are skipped.
                    return objDa.Update(customers);
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return -1;
            }
        }
        /// <summary>
        /// OleDb is the query text up to a column, and condition is appended as the prefix
        /// expression to match.
        /// </summary>
        public DataTable ExecuteLikeQuery(string OleDb, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // For example "SELECT * FROM T WHERE Name" with "?" becomes " SELECT * FROM T
                // WHERE Name LIKE ? +'%'".
                OleDb = string.Format(" {0} LIKE {1} +'%'", OleDb, condition);
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(OleDb.ToString(), conn);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return null;
            }
        }
        /// <summary>
        /// Paged read ordered by id descending: page 1 is a plain TOP pageSize, and later pages
        /// skip the rows of earlier pages with NOT IN over a TOP subquery. Only OleDbException is
        /// caught here; other exceptions reach the caller.
        /// </summary>
        public DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog)
        {
            string OleDb = "";
            try
            {
                if (string.IsNullOrEmpty(condition))
                {
                    if (currPage == 1)
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                              " ORDER BY id DESC ";
                    }
                    else
                    {
                        // With currPage 3 and pageSize 10 the subquery takes the top 20 ids, and
                        // the outer TOP 10 returns rows 21 to 30 in id-descending order.
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                               " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName +
                               " ORDER BY id DESC ) ORDER BY id DESC ";
                    }
                }
                else
                {
                    if (currPage == 1)
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                                " WHERE " + condition +
                              " ORDER BY id DESC ";
                    }
                    else
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                               " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName +
                               " WHERE " + condition + " ORDER BY id DESC ) AND " + condition +
                               " ORDER BY id DESC ";
                    }
                }
                using (OleDbConnection Connection = new OleDbConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(OleDb, Connection);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                        // On later pages with a condition the condition text appears twice, in the
                        // subquery and in the outer WHERE, so its positional parameters are bound
                        // a second time for the second copy.
                        if (currPage != 1 && !string.IsNullOrEmpty(condition)) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (OleDbException E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return null;
            }
        }
        /// <summary>
        /// Same paging as the id-descending overload, but ordered by orderField. Rows are still
        /// excluded by the id column, so the table must have one.
        /// </summary>
        public DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, string orderField, Dictionary<string, object> parameters, bool isLog)
        {
            string OleDb = "";
            try
            {
                if (string.IsNullOrEmpty(condition))
                {
                    if (currPage == 1)
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName;
                    }
                    else
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                               " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName +
                               " ORDER BY " + orderField + " ) ";
                    }
                }
                else
                {
                    if (currPage == 1)
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                                " WHERE " + condition;
                    }
                    else
                    {
                        OleDb = "SELECT TOP " + pageSize + " " + field + " FROM " + tableName +
                               " WHERE id NOT IN (SELECT TOP " + pageSize * (currPage - 1) + " id FROM " + tableName +
                               " WHERE " + condition + " ORDER BY " + orderField + " ) AND " + condition;
                    }
                }
                using (OleDbConnection Connection = new OleDbConnection(connStr))
                {
                    // Appended after all four query variants, so page 1 and later pages share the
                    // same outer ordering.
                    OleDb += " ORDER BY " + orderField;
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(OleDb, Connection);
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(GetParamList(parameters));
                        // Second binding for the repeated condition, as in the other overload.
                        if (currPage != 1 && !string.IsNullOrEmpty(condition)) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (OleDbException E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + OleDb);
                }
                return null;
            }
        }

        /// <summary>
        /// Runs a stored procedure, here a saved query, and returns every result table it fills;
        /// null on failure.
        /// </summary>
        public DataSet ExecuteProcedureQuery(string proName, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                DataSet ds = new DataSet();
                using (OleDbConnection Connection = new OleDbConnection(connStr))
                {
                    OleDbCommand cmd = new OleDbCommand(proName, Connection);
                    // StoredProcedure makes the command text a query name rather than SQL.
                    cmd.CommandType = CommandType.StoredProcedure;
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                }
                return ds;
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message);
                }
                return null;
            }

        }
        /// <summary>
        /// Runs a stored procedure without reading rows and returns the affected-row count boxed as
        /// object, or null on failure.
        /// </summary>
        public object ExecuteProcedureCommand(string proName, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                object obj;
                using (OleDbConnection Connection = new OleDbConnection(connStr))
                {
                    OleDbCommand cmd = new OleDbCommand(proName, Connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    Connection.Open();
                    obj = cmd.ExecuteNonQuery();
                }
                return obj;
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// Lists the user tables of the database as a schema table; null when an OleDbException is
        /// caught.
        /// </summary>
        public DataTable ExecuteShemaTableName(bool isLog)
        {
            try
            {
                using (OleDbConnection Connection = new OleDbConnection(connStr))
                {
                    Connection.Open();
                    // The restriction array is catalog, schema, table name and table type; only
                    // the type is fixed, to "TABLE", which leaves out views and system tables.
                    DataTable objDataTable = Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    return objDataTable;
                }
            }
            catch (OleDbException E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// Adds the LIKE filter from GetCombineSQL to sql, joining with WHERE when sql has none and
        /// with AND otherwise, then executes it and returns the affected rows or -1.
        /// </summary>
        public int ExecuteLikeNonQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // The test is a case-insensitive search for the text WHERE anywhere in the
                // statement.
                if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) == -1)
                {
                    string likeSql = this.GetCombineSQL(likeParam);
                    if (!string.IsNullOrEmpty(likeSql)) { sql = sql + " WHERE " + likeSql; }
                }
                else
                {
                    string likeSql = this.GetCombineSQL(likeParam);
                    if (!string.IsNullOrEmpty(likeSql)) { sql = sql + " AND " + likeSql; }
                }
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, conn);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }
        /// <summary>
        /// Query form of the LIKE filter; when likeParam is empty sql runs unchanged, and a null
        /// likeParam throws inside the try and returns null.
        /// </summary>
        public DataTable ExecuteLikeQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // Unlike ExecuteLikeNonQuery, this checks likeParam.Count before joining, so an
                // empty filter never adds a bare AND or WHERE.
                if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) != -1 && likeParam.Count > 0)
                {
                    sql = sql + " AND " + this.GetCombineSQL(likeParam);
                }
                else if (sql.IndexOf("WHERE", StringComparison.CurrentCultureIgnoreCase) == -1 && likeParam.Count > 0)
                {
                    sql = sql + " WHERE " + this.GetCombineSQL(likeParam);
                }
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(sql, conn);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }
        /// <summary>
        /// Like ExecuteQuery but returns the whole DataSet, keeping every result table.
        /// </summary>
        public DataSet ExecuteQueryDataSet(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    DataSet ds = new DataSet();
                    OleDbCommand cmd = new OleDbCommand(sql, conn);
                    if (parameters != null) { cmd.Parameters.AddRange(GetParamList(parameters)); }
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(ds);
                    return ds;
                }
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + sql);
                }
                return null;
            }
        }
        /// <summary>
        /// Opens the shared connection and starts a transaction at the given isolation level;
        /// returns false when one is already pending or the connection cannot open.
        /// </summary>
        public bool BeginTrans(IsolationLevel Level)
        {
            // Only one transaction per instance; a second BeginTrans before commit or rollback is
            // refused instead of replacing the pending one.
            if (connTrans != null) { return false; }
            connTrans = new OleDbConnection(connStr);
            try
            {
                connTrans.Open();
            }
            catch (Exception E)
            {
                connTrans = null;
                LogHelper.LogWriteFunc(E.Message);
                return false;
            }
            // Runs only after Open succeeded, so transaction is never set without a live
            // connection.
            transaction = connTrans.BeginTransaction(Level);
            return true;
        }
        /// <summary>
        /// Commits, closes the shared connection and clears both fields; returns false when none is
        /// pending or when Commit throws.
        /// </summary>
        public bool CommitTrans()
        {
            if (connTrans == null) { return false; }
            try
            {
                transaction.Commit();
                connTrans.Close();
                transaction = null;
                connTrans = null;
            }
            catch (Exception E)
            {
                LogHelper.LogWriteFunc(E.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rolls back and clears the pending transaction; does nothing when none is pending.
        /// Exceptions from Rollback or Close are not caught here.
        /// </summary>
        public void RollbackTrans()
        {
            if (connTrans != null)
            {
                transaction.Rollback();
                connTrans.Close();
                transaction = null;
                connTrans = null;
            }
        }
        /// <summary>
        /// Runs a scalar query on the shared transaction connection; BeginTrans must run first,
        /// otherwise the command has no connection, throws, and -1 is returned.
        /// </summary>
        public object ExecuteScalarTrans(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                // Reuses connTrans without opening or closing it; its lifetime belongs to
                // BeginTrans and CommitTrans or RollbackTrans.
                OleDbCommand Command = new OleDbCommand(sql, connTrans);
                if (transaction != null)
                {
                    Command.Transaction = transaction;
                }
                if (parameters != null) { Command.Parameters.AddRange(GetParamList(parameters)); }
                return Command.ExecuteScalar();
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }
        /// <summary>
        /// Transaction counterpart of ExecuteNonQuery; returns affected rows, or -1 on any
        /// exception, including a call made before BeginTrans.
        /// </summary>
        public int ExecuteNonQueryTrans(string sql, Dictionary<string, object> parameters, bool isLog)
        {
            try
            {
                OleDbCommand Command = new OleDbCommand(sql, connTrans);
                if (transaction != null)
                {
                    Command.Transaction = transaction;
                }
                if (parameters != null) { Command.Parameters.AddRange(GetParamList(parameters)); }
                return Command.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }
        /// <summary>
        /// Returns the name of every OleDbType enum member, in the order Enum.GetValues yields
        /// them.
        /// </summary>
        public List<string> GetDataType()
        {
            List<string> list = new List<string>();
            foreach (OleDbType type in Enum.GetValues(typeof(OleDbType)))
            {
                list.Add(type.ToString());
            }
            return list;
        }
        /// <summary>
        /// Transaction counterpart of ExecuteCreateUpdate: the adapter and its generated commands
        /// run on connTrans inside the pending transaction, so the writes take effect only when
        /// CommitTrans succeeds.
        /// </summary>
        public int ExecuteCreateUpdateTrans(string sql, DataTable customers, bool isLog)
        {
            try
            {
                OleDbDataAdapter objDa = new OleDbDataAdapter();
                OleDbCommand Command = new OleDbCommand(sql, connTrans);
                if (transaction != null)
                {
                    Command.Transaction = transaction;
                }
                objDa.SelectCommand = Command;
                // As in ExecuteCreateUpdate, the builder registers itself with the adapter and
                // supplies the update commands that Update needs.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(objDa);
                return objDa.Update(customers);
            }
            catch (Exception E)
            {
                if (isLog)
                {
                    LogHelper.LogWriteFunc(E.Message + ",当前SQL语句：" + sql);
                }
                return -1;
            }
        }
    }
}
