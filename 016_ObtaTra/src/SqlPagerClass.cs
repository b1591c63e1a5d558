/*
 * Builds SQL Server paging and counting queries as text and runs them through SqlDatabase with the
 * ConnString the caller has set. Pagination uses TOP for the first page. For later pages it
 * excludes the keys of all earlier rows with NOT IN, then takes the next TOP rows. The GetCount
 * overloads mirror the MySQL pager and return either the number of matching rows or the number of
 * groups.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Database;

namespace ObtaTra
{
    /// <summary>
    /// Sql分页类
    /// </summary>
    public class SqlPagerClass : IPager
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
        public DataTable Pagination(int PageSize, int NowPageCount, string Table, string Condition, string MostlyField, string ShowField, string OrderField,string GroupField)
        {
            DataTable dt = new DataTable();
            // A null in any of these four returns an empty table without running a query.
            if (Condition != null && ShowField != null && OrderField != null && Table != null)
            {
                string SqlStr = "";
               
                // The condition is appended after "where 1=1". If it is longer than four
                // characters and its first four characters do not contain "and", " and " is put in
                // front: "age>3" becomes " and age>3", while " and age>3" is kept.
                if (Condition.Length > 4)
                {
                    if (!Condition.Substring(0, 4).Contains("and"))
                    {
                        Condition = " and " + Condition;
                    }
                }
                if (ShowField.Trim().Length == 0)
                {
                    ShowField = " * ";
                }
                
                if (OrderField.Trim().Length == 0)
                {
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

                if (NowPageCount == 1)
                {
                    // The first page takes TOP PageSize rows after the condition and the optional
                    // group clause.
                    SqlStr = string.Format("select top {0} {1} from {2} where 1=1 {3} {5} order by {4} ", PageSize, ShowField, Table, Condition, OrderField,GroupField);
                }
                else
                {
                    // Later pages skip the first PageSize*(NowPageCount-1) keys in OrderField
                    // order. With 50 per page and page 3, the subquery returns 100 keys and the
                    // outer query takes the next 50 rows whose key is not among them. Both queries
                    // apply the same condition and group clause, so they see the same rows.
                    SqlStr = string.Format("select top {0} {1} from {2} where {3} not in (select top " + (PageSize * (NowPageCount - 1)).ToString() + " {3} from {2} where 1=1 {4} {6}  order by {5}) {4} {6}  order by {5}", PageSize, ShowField, Table, MostlyField, Condition, OrderField, GroupField);
                }

                dt = SqlDatabase.GetDataTable(SqlStr, ConnString);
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
            // An empty condition counts the whole table.
            if (Condition.Trim().Length > 0)
            {
                Condition = " where " + Condition;
            }

            string SqlStr = string.Format("select count({0}) from {1} {2}", MostlyField, Table, Condition);
            using (SqlDataReader Reader = SqlDatabase.GetDataReader(SqlStr, ConnString))
            {
                if (Reader != null)
                {
                    if (Reader.Read())
                    {
                        // If no row is read, or the first column is null, the result stays 0.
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
        public int GetCount(string MostlyField, string Table, string Condition,string GroupField)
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

            // One row per group is produced inside and those rows are counted outside, so the
            // result is the number of groups. With no group clause the inner query yields one row
            // and the result is 1.
            string SqlStr = string.Format("select count(number) from( select count({0}) as number from {1} {2} {3}) as tb", MostlyField, Table, Condition,GroupField);
            using (SqlDataReader Reader = SqlDatabase.GetDataReader(SqlStr, ConnString))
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
