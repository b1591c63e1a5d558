/*
 * Builds MySQL paging and counting queries as text and runs them through MySqlDatabase with the
 * ConnString the caller has set. Pagination fills in defaults for empty show, order and group
 * parts. It reads the first page with a plain LIMIT, and later pages by finding the key of the
 * page's first row in a subquery and reading on from that key. The GetCount overloads return the
 * number of matching rows or, with a group clause, the number of groups, which the caller turns
 * into a page count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Database;

namespace ObtaTra
{
    /// <summary>
    /// MySql分页类
    /// </summary>
    public class MySqlPagerClass : IPager
    {
        public string ConnString { get; set; }

        /// <summary>
        /// 获取本页数据(不要传SQL)
        /// </summary>
        /// <param name="PageSize">每页显示的记录数量</param>
        /// <param name="NowPageCount">当前页</param>
        /// <param name="Table">表名</param>
        /// <param name="Condition">辅助条件</param>
        /// <param name="MostlyField">主要字段</param>
        /// <param name="ShowField">显示字段</param>
        /// <param name="OrderField">排序字段</param>
        /// <returns>返回DataTable类型结果集</returns>
        public DataTable Pagination(int PageSize, int NowPageCount, string Table, string Condition, string MostlyField, string ShowField, string OrderField, string GroupField)
        {
            DataTable dt = new DataTable();
            // If any of these four is null, no query runs and an empty DataTable is returned.
            // GroupField is not checked and is trimmed below, so callers pass an empty string
            // rather than null.
            if (Condition != null && ShowField != null && OrderField != null && Table != null)
            {
                string SqlStr = "";
                string conditionString = "";
                
                string pagerCondition = "";
                // The condition is kept in two forms. One follows WHERE for the first page and the
                // subquery. The other is an AND term for the outer query of later pages, whose
                // WHERE already holds the key comparison.
                if (Condition.Trim().Length > 0)
                {
                    conditionString = " where " + Condition;
                    pagerCondition = " and (" + Condition + ")";
                }

                if (ShowField.Trim().Length == 0)
                {
                    ShowField = " * ";
                }

                if (OrderField.Trim().Length == 0)
                {
                    // With no sort given, rows are ordered by the key field, which keeps the key
                    // seek below consistent.
                    OrderField = MostlyField;
                }

                if (GroupField.Trim().Length > 0)
                {
                    GroupField = "GROUP BY " + GroupField;
                }
                else
                {
                    GroupField = "";
                }

                // On the first page no offset is needed, so LIMIT PageSize takes the first rows.
                if (NowPageCount == 1)
                {
                    SqlStr = string.Format("select {0} from {1} {2} {4}  order by {3} limit {5} ", ShowField, Table, conditionString, OrderField,GroupField,PageSize);
                }
                else
                {
                    string operate = "";
                    // A descending order puts smaller keys on later pages, so the key must be at
                    // or below the seek value; otherwise it must be at or above. For example,
                    // OrderField "id desc" gives "<=".
                    if (OrderField.ToUpper().Contains("DESC"))
                    {
                        operate = "<=";
                    }
                    else
                    {
                        operate = ">=";
                    }
                    // The subquery skips PageSize*(NowPageCount-1) rows and returns the key of the
                    // next one. With PageSize 50 and page 3 that is LIMIT 100,1, the 101st row's
                    // key, and the outer query takes 50 rows from that key on. This matches offset
                    // paging only when OrderField sorts rows the same way as MostlyField.
                    SqlStr = string.Format("select {0} from {1} where {2} " + operate + " (select {2} from {1} {4} {6} order by {5} limit " + (PageSize * (NowPageCount-1)).ToString() + ",1) {7} {6} order by {5} limit " + PageSize.ToString(), 
                                            ShowField, Table, MostlyField, operate, conditionString, OrderField, GroupField, pagerCondition);
                }
                
                try
                {
                    dt = MySqlDatabase.GetDataTable(SqlStr, ConnString);
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取表中记录数
        /// </summary>   
        /// <param name="MostlyField">主字段</param>
        /// <param name="Table">表名</param>
        /// <param name="Condition">条件</param>
        /// <returns>满足条件的记录数</returns>
        public int GetCount(string MostlyField, string Table, string Condition)
        {
            int cnt = 0;
            // An empty condition adds no WHERE, so the whole table is counted.
            if (Condition.Trim().Length > 0)
            {
                Condition = " where " + Condition;
            }

            string SqlStr = string.Format("select count({0}) from {1} {2}", MostlyField, Table, Condition);

            using (MySqlDataReader Reader = MySqlDatabase.GetDataReader(SqlStr, ConnString))
            {
                if (Reader != null)
                {
                    if (Reader.Read())
                    {
                        // If no row is read, or the first column is null, the count stays 0.
                        if (Reader[0] != null)
                            cnt = Convert.ToInt32(Reader[0]);
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// 获取分组后的记录数
        /// </summary>   
        /// <param name="MostlyField">主字段</param>
        /// <param name="Table">表名</param>
        /// <param name="Condition">条件</param>
        /// <returns>满足条件的记录数</returns>
        public int GetCount(string MostlyField, string Table, string Condition, string GroupField)
        {
            int cnt = 0;
            if (Condition.Trim().Length > 0)
            {
                Condition = " where " + Condition;
            }

            if (GroupField.Trim().Length > 0)
            {
                GroupField = "GROUP BY " + GroupField;
            }
            else
            {
                GroupField = "";
            }

            // The inner query yields one row per group and the outer query counts those rows, so
            // 120 rows in 3 groups return 3. With no group clause the inner query yields a single
            // row and the result is 1.
            string SqlStr = string.Format("select count(number) from( select count({0}) as number from {1} {2} {3}) as tb", MostlyField, Table, Condition, GroupField);

            using (MySqlDataReader Reader = MySqlDatabase.GetDataReader(SqlStr, ConnString))
            {
                if (Reader != null)
                {
                    if (Reader.Read())
                    {
                        if (Reader[0] != null)
                            cnt = Convert.ToInt32(Reader[0]);
                    }
                }
            }
            return cnt;
        }
    }
}
