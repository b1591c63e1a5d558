/*
 * Declares the database-neutral operations that callers use: setting the connection, running
 * plain, LIKE-filtered, top-N, paged and stored-procedure queries, writing DataTable changes back,
 * and a begin, commit and rollback transaction group. Every query method takes a name-to-value
 * parameter dictionary and an isLog flag. MySqlData below reports failures through return values
 * (-1, null or false) rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FactoryDataBase
{
    public interface IDataBase
    {
        /// <summary>
        /// One of the two initial overloads must run before any other member, because every
        /// operation builds its connection from the connection string they set.
        /// </summary>
        void initial(string ip, string name, string uid, string password, int port);
        void initial(string connStr);

        Object[] GetParamList(Dictionary<string, object> parameters);
        DataTable ExecuteShemaTableName(bool isLog);
        int ExecuteNonQuery(string sql, Dictionary<string, object> parameters, bool isLog);
        object ExecuteScalar(string sql, Dictionary<string, object> parameters, bool isLog);
        DataTable ExecuteQuery(string sql, Dictionary<string, object> parameters, bool isLog);
        bool ExecuteConnection(string ip, string name, string uid, string password, int port, bool isLog);
        DataTable ExecuteTopQuery(int record, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog);
        int ExecuteCreateUpdate(string sql, DataTable customers, bool isLog);
        DataTable ExecuteLikeQuery(string sql, string conditon, Dictionary<string, object> parameters, bool isLog);
        DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, Dictionary<string, object> parameters, bool isLog);
        DataTable PageQuery(int currPage, int pageSize, string field, string tableName, string condition, String orderField, Dictionary<string, object> parameters, bool isLog);
        DataSet ExecuteProcedureQuery(string proName, Dictionary<string, object> parameters, bool isLog);
        object ExecuteProcedureCommand(string proName, Dictionary<string, object> parameters, bool isLog);
        int ExecuteLikeNonQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog);
        DataTable ExecuteLikeQuery(string sql, Dictionary<string, object> likeParam, Dictionary<string, object> parameters, bool isLog);
        DataSet ExecuteQueryDataSet(string sql, Dictionary<string, object> parameters, bool isLog);

        //事务
        bool BeginTrans(IsolationLevel Level);
        /// <summary>
        /// The ...Trans members below share the single connection opened by BeginTrans, so they are
        /// only meaningful between it and CommitTrans or RollbackTrans.
        /// </summary>
        bool CommitTrans();
        void RollbackTrans();
        Object ExecuteScalarTrans(string sql, Dictionary<string, object> parameters, bool isLog);
        int ExecuteNonQueryTrans(string sql, Dictionary<string, object> parameters, bool isLog);
        int ExecuteCreateUpdateTrans(string sql, DataTable customers, bool isLog);
        /// <summary>
        /// Lists the names of the provider's column data types.
        /// </summary>
        List<string> GetDataType();
    }
}
