/*
 * A WinForms paging bar that drives an IPager, chosen from the DataType app setting, and shows the
 * current page in an attached DataGridView. The host assigns dataGridView, TableName, MostlyField
 * and the optional query parts, then calls DataBind. DataBind hands the connection string to the
 * pager and loads page 1. Every page change goes through Search, which fetches the page and
 * refreshes the total, the page labels and the button states; the button handlers then raise
 * SetEvent. The select-all, invert and search buttons act on the grid or hand their text to the
 * host through events.
 */
using System;
using System.Configuration;
using System.Data;

using System.Windows.Forms;

namespace ObtaTra
{
    /// <summary>
    /// 数据表格的翻页控件
    /// </summary>
    public partial class PagerControl : UserControl
    {
        /// <summary>
        /// This is static and read in the constructor, so "English" must be set before the control
        /// is created to get the English fonts and captions. ShowCount reads it again on every
        /// refresh.
        /// </summary>
        public static string _language = "";
        private int pageSize = 50;  //每页行数
        /// <summary>
        /// Only ShowCount refreshes this; PageCount is derived from it on every read.
        /// </summary>
        private int allCount = 0;//数据总行数
        /// <summary>
        /// Pages are numbered from 1.
        /// </summary>
        private int nowPageCount = 1;//当前页数

        private bool selectVisible = false;//是否显示全选按钮
        private bool selectSearch = false;//是否显示查询按钮
        private int selectIndex = 0;//选择列的索引


        /// <summary>
        /// The host must assign this before DataBind or any page button is used, since Search
        /// writes its DataSource.
        /// </summary>
        public DataGridView dataGridView;
        /// <summary>
        /// Read once per process. "SqlServerData" selects the SQL Server pager and connection
        /// string; any other value, or a missing key, selects MySQL.
        /// </summary>
        public readonly static string _dataType = ConfigurationManager.AppSettings["DataType"];
        private string tableName;
        private string condition;
        private string mostlyField;
        private string showField;
        private string orderField;
        private string groupField;
        private string connString;
        private string _connString = string.Empty;//自定义的链接字符串
        private DataTable getDataTable;

        private IPager pager = null;
        public PagerControl()
        {
            this.InitializeComponent();
            if (_dataType == "SqlServerData")
            {
                pager = new SqlPagerClass();
            }
            else
            {
                pager = new MySqlPagerClass();
            }

            if (_language == "English")
            {
                this.labPageCount.Font = new System.Drawing.Font("Consolas", 8F);
                this.labAllCount.Font = new System.Drawing.Font("Consolas", 8F);
                this.btnSelectAll.Font = new System.Drawing.Font("Consolas", 7F);
                this.btnReSelectAll.Font = new System.Drawing.Font("Consolas", 7F);
                // Widened to fit the longer English caption.
                this.btnReSelectAll.Size = new System.Drawing.Size(71, 25);
                this.btnFirst.Font = new System.Drawing.Font("Consolas", 8F);
                this.btnUp.Font = new System.Drawing.Font("Consolas", 8F);
                this.btnDown.Font = new System.Drawing.Font("Consolas", 8F);
                this.btnLast.Font = new System.Drawing.Font("Consolas", 8F);
                this.btnRedirect.Font = new System.Drawing.Font("Consolas", 8F);

                this.labPageCount.Text = "Current X/Y Page";
                this.labAllCount.Text = "Total Z";
                this.btnSelectAll.Text = "Select";
                this.btnReSelectAll.Text = "ReSelect";
                this.btnFirst.Text = "First";
                this.btnUp.Text = "Up";
                this.btnDown.Text = "Down";
                this.btnLast.Text = "Last";
                this.btnRedirect.Text = "Jump";
          
            }
        }

        #region 属性

        /// <summary>
        /// 每页记录显示数
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        private int AllCount
        {
            get { return allCount; }
            set { allCount = value; }
        }

        private int PageCount
        {
            // Computed on each read from AllCount and PageSize, so it is only as current as the
            // last ShowCount.
            get { return AccountPageCount(); }
        }

        public int NowPageCount
        {
            get { return nowPageCount; }
            set { nowPageCount = value; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// 条件，可以用来放一个查询条件。
        /// </summary>
        public string Condition
        {
            // Condition, ShowField, OrderField and GroupField read as an empty string when unset,
            // because both pagers call Trim or Length on them.
            get { if (condition == null) return ""; else return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// 排序这个方法中用到了一个排序的主字段，如：一张学生表，包括名字，年龄，但我们要按学号来排序，那么这个字段就是学号。可以理解为这张表的一个编号。这个主字段
        /// </summary>
        public string MostlyField
        {
            get { return mostlyField; }
            set { mostlyField = value; }
        }

        /// <summary>
        /// 需要显示的字段，可以输入这行代码： “dataGridView.AutoGenerateColumns = false;” 手动配置需要显示的slel模式
        /// </summary>
        public string ShowField
        {
            get { if (showField == null) return ""; else return showField; }
            set { showField = value; }
        }

        /// <summary>
        /// 排序方式的设定,包扩升序,或者倒序
        /// </summary>
        public string OrderField
        {
            get { if (orderField == null) return ""; else return orderField; }
            set { orderField = value; }
        }

        public string GroupField
        {
            get { if (groupField == null) return ""; else return groupField; }
            set { groupField = value; }
        }

        /// <summary>
        /// 决定是否查看下全选按钮;
        /// </summary>
        public bool SelectVisible
        {
            get { return selectVisible; }
            // Sets the visibility of both select buttons at once; AllSelectVisible applies it
            // again after each search.
            set { this.btnReSelectAll.Visible = this.btnSelectAll.Visible = selectVisible = value; }
        }
        /// <summary>
        /// 决定是否查看搜索按钮;
        /// </summary>
        public bool SelectSearch
        {
            get { return selectSearch; }
            // Shows or hides the search box and its button together.
            set { this.btnSearch.Visible = this.txtSearchC.Visible = selectSearch = value; }
        }
        /// <summary>
        /// Column index of the check cell that the select and invert buttons write.
        /// </summary>
        public int SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }

        /// <summary>
        /// 数据库访问的连接字符串
        /// </summary>
        public string ConnString
        {
            get
            {
                // A string set explicitly takes precedence. Otherwise one is built from the app
                // settings on every read, in SQL Server or MySQL form depending on DataType.
                if (!string.IsNullOrEmpty(connString))
                {
                    return connString;
                }
                if (_dataType == "SqlServerData")
                {
                    return String.Format("server={0};database={1};uid={2};pwd={3};pooling=false",
                  ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["DataBaseName"], ConfigurationManager.AppSettings["DataBaseUser"],
                  ConfigurationManager.AppSettings["DataBasePassword"]);
                }
                else
                {
                    return String.Format("host={0};port={1};database={2};uid={3};pwd={4};charset=utf8;pooling=false",
                     ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["Port"], ConfigurationManager.AppSettings["DataBaseName"], ConfigurationManager.AppSettings["DataBaseUser"],
                     ConfigurationManager.AppSettings["DataBasePassword"]);
                }
            }
            set { connString = value; }
        }

        /// <summary>
        /// 获取是数据源 
        /// </summary>
        public DataTable GetDataTable
        {
            get { return getDataTable; }
            set { getDataTable = value; }
        }

        #endregion 属性

        /// <summary>
        /// 翻页后需要执行的方法
        /// </summary>
        public event Action SetEvent;
        /// <summary>
        /// 点击搜索时执行的方法
        /// </summary>
        public event Action<string> EventSearch;

        public event Action<string> SelectAllClick;


        #region 按钮

        private void btnFirst_Click(object sender, EventArgs e)
        {
            NowPageCount = 1;
            Search();
            if (SetEvent != null)
            {
                SetEvent();
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // There is no bound check here; ButtonEnabled disables this button on page 1, so the
            // page cannot drop below 1 from the UI.
            NowPageCount--;
            Search();
            if (SetEvent != null)
            {
                SetEvent();
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // ButtonEnabled disables this button on the last page, which keeps the page within
            // range.
            NowPageCount++;
            Search();
            if (SetEvent != null)
            {
                SetEvent();
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // PageCount uses the total from the last refresh, not a fresh count.
            NowPageCount = PageCount;
            Search();
            if (SetEvent != null)
            {
                SetEvent();
            }
        }
        #endregion 按钮

        #region 方法

        /// <summary>
        /// 翻页功能初始化
        /// </summary>
        public void DataBind(DataTable dt = null)
        {
            // Without a table and a key field nothing is bound and the grid keeps its old data.
            if (!string.IsNullOrEmpty(TableName) && !string.IsNullOrEmpty(MostlyField))
            {
                // This is the only place the pager receives a connection string, so DataBind must
                // run before any paging button is used.
                pager.ConnString = ConnString;
                NowPageCount = 1;
                // A table passed in is shown as page 1 instead of running a query, but the totals
                // and labels still come from the database count.
                this.Search(dt);
            }
        }

        /// <summary>
        /// 搜索功能  
        /// </summary>
        /// <param name="dt">外部传入的数据源，为空时按当前页查询</param>
        private void Search(DataTable dt = null)
        {
            DataTable dtable = new DataTable();
            if (dt == null)
            {
                dtable = pager.Pagination(PageSize, NowPageCount, TableName, Condition, MostlyField, ShowField, OrderField, GroupField);
            }
            else
            {
                dtable = dt;
            }

            GetDataTable = dtable;
            if (dtable != null)
            {
                // An empty page beyond page 1 steps back one page and queries again, so the grid
                // shows the new last page. This happens, for example, after the last rows on that
                // page were deleted.
                if (dtable.Rows.Count == 0 && NowPageCount > 1)
                {
                    NowPageCount--;
                    dtable = pager.Pagination(PageSize, NowPageCount, TableName, Condition, MostlyField, ShowField, OrderField, GroupField);
                    this.dataGridView.DataSource = dtable;
                    ShowCount();
                    ButtonEnabled();
                    AllSelectVisible();
                    return;
                }
                this.dataGridView.DataSource = dtable;
            }
            else
            {
                // A null result clears the grid with an empty table instead of leaving the old
                // rows.
                this.dataGridView.DataSource = new DataTable();
            }
            ShowCount();
            ButtonEnabled();
            AllSelectVisible();
        }

        #region 统计当前是哪一页

        /// <summary>
        /// 统计当前是哪一页
        /// </summary>
        private void ShowCount()
        {
            //统计数量
            if (!string.IsNullOrEmpty(this.GroupField))
            {
                // With a group clause the total is the number of groups, so PageCount counts pages
                // of groups.
                AllCount = pager.GetCount(MostlyField, TableName, Condition, GroupField);

                if (_language == "English")
                {
                    this.labAllCount.Text = "Total " + allCount.ToString();
                    this.labPageCount.Text = "Current " + NowPageCount.ToString() + "/" + PageCount.ToString() + " Page";
                }
                else
                {
                    this.labAllCount.Text = "共 " + allCount.ToString() + " 条";
                    this.labPageCount.Text = "当前 " + NowPageCount.ToString() + "/" + PageCount.ToString() + " 页";
                }
            }
            else
            {
                // Without grouping the total is the number of rows that match Condition.
                AllCount = pager.GetCount(MostlyField, TableName, Condition);

                if (_language == "English")
                {
                    this.labAllCount.Text = "Total " + allCount.ToString();
                    this.labPageCount.Text = "Current " + NowPageCount.ToString() + "/" + PageCount.ToString() + " Page";
                }
                else
                {
                    this.labAllCount.Text = "共 " + allCount.ToString() + " 条";
                    this.labPageCount.Text = "当前 " + NowPageCount.ToString() + "/" + PageCount.ToString() + " 页";
                }
            }
        }
        #endregion 统计当前是哪一页

        #region 判断有多少页

        /// <summary>
        /// 判断有多少页
        /// </summary>
        private int AccountPageCount()
        {
            //获取总共页数
            int pagecount = 1;
            // This is ceiling division. 101 rows at 50 per page give 2 with remainder 1, so 3
            // pages; 100 rows give exactly 2. Zero rows or a zero page size still report 1 page.
            if (PageSize != 0 && AllCount != 0)
            {
                if (AllCount % PageSize == 0)
                {
                    pagecount = AllCount / PageSize;
                }
                else
                {
                    pagecount = AllCount / PageSize + 1;
                }
            }
            return pagecount;
        }
        #endregion 判断有多少页

        #region 判断按钮是否可用

        private void ButtonEnabled()
        {
            // A single page disables all navigation. Otherwise the buttons pointing past the first
            // or last page are disabled, which is what keeps NowPageCount in range for btnUp and
            // btnDown.
            if (PageCount == 1)
            {
                this.btnUp.Enabled = false;
                this.btnFirst.Enabled = false;
                this.btnDown.Enabled = false;
                this.btnLast.Enabled = false;
            }
            else
            {
                if (NowPageCount == 1)  
                {
                    this.btnUp.Enabled = false;
                    this.btnFirst.Enabled = false;
                    this.btnDown.Enabled = true;
                    this.btnLast.Enabled = true;
                }
                else if (NowPageCount == PageCount)
                {
                    this.btnUp.Enabled = true;
                    this.btnFirst.Enabled = true;
                    this.btnDown.Enabled = false;
                    this.btnLast.Enabled = false;
                }
                else
                {
                    this.btnUp.Enabled = true;
                    this.btnFirst.Enabled = true;
                    this.btnDown.Enabled = true;
                    this.btnLast.Enabled = true;
                }
            }
        }
        #endregion 判断按钮是否可用

        //判断全选按钮是否要显示出来
        private void AllSelectVisible()
        {
            this.btnSelectAll.Visible = this.SelectVisible;
            this.btnReSelectAll.Visible = this.SelectVisible;
        }
        #endregion 方法

        private void btnRedirect_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric text throws here and the catch clears the box; zero or negative
                // numbers are ignored.
                int number = Convert.ToInt32(this.txtPageCount.Text);
                if (number <= 0)
                {
                    return;
                }
                // A number past the end goes to the last page and the box is rewritten; with 4
                // pages, typing 9 shows page 4.
                if (number > PageCount)
                {
                    NowPageCount = PageCount;
                    this.txtPageCount.Text = NowPageCount.ToString();
                }
                else
                {
                    NowPageCount = number;
                }
                Search();
                if (SetEvent != null)
                {
                    SetEvent();
                }
            }
            catch (Exception)
            {
                // This is also reached if Search or a SetEvent handler throws, and it likewise
                // only clears the box.
                txtPageCount.Text = "";
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                // Marks the check cell of every row in the grid.
                dataGridView.Rows[i].Cells[SelectIndex].Value = true;
            }
            if (SelectAllClick != null)
            {
                // Raised with an empty string after all the cells are set.
                SelectAllClick("");
            }
        }

        private void btnReSelectAll_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                // A null or false cell becomes true and a true cell becomes false; a non-null
                // value that is not a bool throws on the cast.
                if (dataGridView.Rows[i].Cells[SelectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[SelectIndex].Value)
                {
                    dataGridView.Rows[i].Cells[SelectIndex].Value = false;
                }
                else
                {
                    dataGridView.Rows[i].Cells[SelectIndex].Value = true;
                }
            }
            if (SelectAllClick != null)
            {
                SelectAllClick("");
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // This only hands the typed text to the host. The control runs no query itself, so the
            // grid changes only if the host updates Condition and binds again.
            if (EventSearch != null)
                EventSearch(txtSearchC.Text);
        }
    }
}
