/*
 * Paged-query contract over ConnString: Pagination returns one page of rows as a DataTable, and
 * GetCount counts the matching rows, with one overload also taking a grouping field.
 */
using System.Data;

namespace ObtaTra
{
    /// <summary>
    /// 分页查询：PagerControl按数据库类型选用MySqlPagerClass或SqlPagerClass
    /// </summary>
    public interface IPager
    {
        string ConnString { get; set; }

        DataTable Pagination(int PageSize, int NowPageCount, string Table, string Condition, string MostlyField, string ShowField, string OrderField, string GroupField);

        int GetCount(string MostlyField, string Table, string Condition);

        int GetCount(string MostlyField, string Table, string Condition, string GroupField);
    }
}
