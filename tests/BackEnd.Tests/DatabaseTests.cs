/*
 * Exercises the data-access code against a live MariaDB through four routes: the IDataBase that
 * DataBaseFactory builds, the static MySqlExecuter/MySqlDatabase helpers with MySqlTrans and
 * MySqlRecordset, the pager control, and DALFactory. Every test that touches rows first calls
 * NewTable, so each works on a freshly named table of its own and never sees another test's rows.
 * Connection settings come from TestSettings, pulled in through the static using.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Database;
using FactoryDataBase;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    /// <summary>The data parts against MariaDB (started by .ci/setup); each test has a table of its own.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Builds the table name from "t_" and the first ten hex digits of a new GUID. On a fresh
        /// table AUTO_INCREMENT numbers the rows from 1, so row i gets id i and name "n" + i; for
        /// example, rows = 3 gives (1,n1), (2,n2), (3,n3).
        /// </summary>
        static string NewTable(int rows)
        {
            string table = "t_" + Guid.NewGuid().ToString("N").Substring(0, 10);
            MySqlExecuter.ExecuteSQL(MySqlConnString, "CREATE TABLE " + table + " (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(40))");
            for (int i = 1; i <= rows; i++)
                MySqlExecuter.ExecuteSQL(MySqlConnString, "INSERT INTO " + table + " (name) VALUES (@name)", new MySql.Data.MySqlClient.MySqlParameter("@name", "n" + i));
            return table;
        }

        [Fact]
        public void FactoryDataBase_MySqlData_queries_pages_and_keeps_or_undoes_transactions()
        {
            IDataBase db = DataBaseFactory.CreateDataBase("MySqlData");
            db.initial(DbHost, DbName, DbUser, DbPassword, DbPort);
            string table = NewTable(0);
            for (int i = 1; i <= 7; i++)
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO " + table + " (name) VALUES (@name)", new Dictionary<string, object> { { "@name", "n" + i } }, true));
            var found = db.ExecuteQuery("SELECT name FROM " + table + " WHERE id = @id", new Dictionary<string, object> { { "@id", 3 } }, true);
            Assert.Equal("n3", found.Rows[0]["name"]);

            // Seven rows in pages of three, ordered by id descending, split as 7,6,5 | 4,3,2 | 1,
            // so page 2 is expected to hold ids 4, 3, 2.
            var page = db.PageQuery(2, 3, "id", table, "", null, true);
            Assert.Equal(new[] { 4, 3, 2 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));

            Assert.True(db.BeginTrans(IsolationLevel.ReadCommitted));
            db.ExecuteNonQueryTrans("INSERT INTO " + table + " (name) VALUES (@name)", new Dictionary<string, object> { { "@name", "undone" } }, true);
            db.RollbackTrans();
            Assert.True(db.BeginTrans(IsolationLevel.ReadCommitted));
            db.ExecuteNonQueryTrans("INSERT INTO " + table + " (name) VALUES (@name)", new Dictionary<string, object> { { "@name", "kept" } }, true);
            // Another instance has a transaction of its own, which the first one's commit leaves open.
            IDataBase other = DataBaseFactory.CreateDataBase("MySqlData");
            other.initial(DbHost, DbName, DbUser, DbPassword, DbPort);
            Assert.True(other.BeginTrans(IsolationLevel.ReadCommitted));
            other.ExecuteNonQueryTrans("INSERT INTO " + table + " (name) VALUES (@name)", new Dictionary<string, object> { { "@name", "undone" } }, true);
            Assert.True(db.CommitTrans());
            other.RollbackTrans();
            // Both "undone" inserts were rolled back, the first by db itself and the second by the
            // other instance, so none survive. Only the single "kept" row that db committed
            // remains.
            Assert.Equal(0L, Convert.ToInt64(db.ExecuteScalar("SELECT COUNT(*) FROM " + table + " WHERE name = 'undone'", null, true)));
            Assert.Equal(1L, Convert.ToInt64(db.ExecuteScalar("SELECT COUNT(*) FROM " + table + " WHERE name = 'kept'", null, true)));
            // Id 7 is the last of the seven rows inserted above, so exactly one row is expected to
            // be deleted.
            Assert.Equal(1, db.ExecuteLikeNonQuery("DELETE FROM " + table + " WHERE id = 7", new Dictionary<string, object>(), null, true));

            // ExecuteConnection reports a login that fails, here caused by a wrong password, as
            // false.
            Assert.True(db.ExecuteConnection(DbHost, DbName, DbUser, DbPassword, DbPort, false));
            Assert.False(db.ExecuteConnection(DbHost, DbName, DbUser, "wrong", DbPort, false));
        }

        [Fact]
        public void Database_executer_transaction_recordset_and_neighbours()
        {
            string table = NewTable(3);
            Assert.Equal(3L, Convert.ToInt64(MySqlExecuter.ExecuteScalar(MySqlConnString, "SELECT COUNT(*) FROM " + table)));
            // MySqlExecuter.ExecuteSQL returns a status rather than a row count: 0 when the
            // statement ran and 1 when it failed, as with the missing table on the next line.
            Assert.Equal(0, MySqlExecuter.ExecuteSQL(MySqlConnString, "UPDATE " + table + " SET name='two' WHERE id=2"));
            Assert.Equal(1, MySqlExecuter.ExecuteSQL(MySqlConnString, "UPDATE no_such_table SET name='x'"));

            var trans = new MySqlTrans();
            Assert.True(trans.BeginTrans(MySqlConnString, IsolationLevel.ReadCommitted));
            trans.ExecuteSQL("DELETE FROM " + table + " WHERE id=3");
            trans.RollbackTrans();
            // The delete inside the rolled-back transaction left all three rows in place.
            Assert.Equal(3, MySqlDatabase.GetDataTable("SELECT * FROM " + table, MySqlConnString).Rows.Count);
            // The neighbour lookup is asked for the rows on either side of id 2 in the id column.
            // UP is expected to give 3 and Down to give 1.
            Assert.Equal(3, Convert.ToInt32(MySqlDatabase.GetUpDownPrimaryValue(table, "id", "2", "", UpDownType.UP, MySqlConnString)));
            Assert.Equal(1, Convert.ToInt32(MySqlDatabase.GetUpDownPrimaryValue(table, "id", "2", "", UpDownType.Down, MySqlConnString)));

            // The recordset edits its in-memory rows, and the table is checked afterwards to see
            // what the Update calls wrote back.
            var rs = new MySqlRecordset();
            Assert.Equal(0, rs.Open("SELECT id, name FROM " + table + " ORDER BY id", MySqlConnString));
            rs.MoveFirst();
            // The second row is id 2, renamed "two" by the UPDATE above.
            rs.MoveNext();
            Assert.Equal("two", rs.CurRow["name"]);
            rs.CurRow["name"] = "edited";
            Assert.Equal(0, rs.Update());
            rs.MoveFirst();
            // MoveFirst put the cursor on id 1, so Delete removes that row and leaves two.
            Assert.Equal(0, rs.Delete());
            Assert.Equal(2, rs.AllCount);
            rs.MoveFirst();
            Assert.Equal(2, Convert.ToInt32(rs.CurRow["id"]));
            Assert.Equal(0, rs.Update());
            rs.Close();
            // The edit to id 2 and the deletion of id 1 both reached the table, leaving ids 2 and
            // 3.
            Assert.Equal("edited", MySqlExecuter.ExecuteScalar(MySqlConnString, "SELECT name FROM " + table + " WHERE id=2"));
            Assert.Equal(new[] { 2, 3 }, MySqlDatabase.GetDataTable("SELECT id FROM " + table, MySqlConnString).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));
        }

        [Fact]
        public void ExecuteSQL_with_an_operation_type_writes_its_audit_row()
        {
            // MySQL has no GETDATE(); one left in the database would hide an INSERT that calls it.
            MySqlExecuter.ExecuteSQL(MySqlConnString, "DROP FUNCTION IF EXISTS GETDATE");
            // The script in the output folder sets up the S_U_OPERATELOG table, and the executer
            // is expected to report success (0) for it.
            Assert.Equal(0, MySqlExecuter.ExecuteSQL(MySqlConnString, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S_U_OPERATELOG.sql"))));
            string table = NewTable(1);
            string machine = Guid.NewGuid().ToString("N");
            // The extra arguments are the operation type, table, user, IP and machine name. The
            // machine name is a fresh GUID, so the query below can pick out this test's single log
            // row.
            Assert.Equal(0, MySqlExecuter.ExecuteSQL(MySqlConnString, "DELETE FROM " + table, "删除", table, "admin", "127.0.0.1", machine));
            var log = MySqlDatabase.GetDataTable("SELECT * FROM S_U_OPERATELOG WHERE OPMACHNAME = @machine", MySqlConnString, new MySql.Data.MySqlClient.MySqlParameter("@machine", machine)).Rows.Cast<DataRow>().Single();
            // OPDESC is expected to be the operation type, then the table name, then "中的记录".
            Assert.Equal(new object[] { "DELETE FROM " + table, "admin", "删除", table, "删除" + table + "中的记录", "127.0.0.1" },
                new[] { "OPERATION", "OUSER", "OPTYPE", "OPTABLE", "OPDESC", "OPIP" }.Select(c => log[c]));
            // ODATE is expected to be stamped at the time of the write, so it must lie within a
            // minute of now.
            Assert.True(DateTime.Now - (DateTime)log["ODATE"] < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void PagerControl_pages_through_seven_rows_by_three()
        {
            string table = NewTable(7);
            // With PageSize 3 and seven rows, the pager shows three pages (7 / 3 rounded up). The
            // first DataBind loads page 1 with three rows.
            var pager = new ObtaTra.PagerControl { PageSize = 3, TableName = table, MostlyField = "id", ShowField = "id,name", OrderField = "id" };
            pager.dataGridView = new DataGridView();
            pager.DataBind();
            Assert.Equal(3, pager.GetDataTable.Rows.Count);
            Assert.Equal(1, pager.NowPageCount);
            // ControlTests.Field reaches the pager's button and labels by their field names.
            // Clicking btnDown is expected to move to page 2 and refresh both labels.
            ControlTests.Field<Button>(pager, "btnDown").PerformClick();
            Assert.Equal(2, pager.NowPageCount);
            Assert.Equal("共 7 条", ControlTests.Field<Label>(pager, "labAllCount").Text);
            Assert.Equal("当前 2/3 页", ControlTests.Field<Label>(pager, "labPageCount").Text);
        }

        [Fact]
        public void DALFactory_gives_null_for_a_data_access_assembly_it_cannot_load()
        {
            // The factory is expected to return null for "CallRecordDAL" when it cannot load that
            // assembly, not throw.
            Assert.Null(TELSALIA.BillCommon.DataAccess.DALFactory.FactoryClass.CreateDataAccess("CallRecordDAL"));
        }
    }
}
