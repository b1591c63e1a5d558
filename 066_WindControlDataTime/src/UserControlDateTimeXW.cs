/*
 * Maps a period picked from a drop-down, such as this week or last month, to a start and end date
 * shown in two date pickers and published as yyyy-MM-dd strings through StartTime and EndTime.
 * Bind chooses the set of periods and the label language, then selects a default entry. Selecting
 * an entry runs cboTimeType_SelectedIndexChanged, the one place the range is computed. The pickers
 * accept input only under Customize, where ValueChanged copies their text into the properties and
 * Leave warns about a reversed range. Loading the control selects dateTypeValue, falling back to
 * Today.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace WindControlDataTime
{
    /// <summary>
    /// 一期日期控件类
    /// </summary>
    public partial class UserControlDateTimeXW : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Creates the pickers, label and drop-down and hooks up their events; the Chinese day
        /// items from the designer stay until Bind runs.
        /// </summary>
        public UserControlDateTimeXW()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 调用方赋值
        /// </summary>
        public string StartTime{ set; get; }

        /// <summary>
        /// 调用方赋值
        /// </summary>
        public string EndTime { set; get; }

        /// <summary>
        /// 类型
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// 天
            /// </summary>
            Day,
            /// <summary>
            /// 年
            /// </summary>
            Year,
            /// <summary>
            /// 月
            /// </summary>
            Month,
            /// <summary>
            /// 天无全部
            /// </summary>
            DayNoAll
        }

        /// <summary>
        /// 绑定类型(天/年)
        /// </summary>
        public void Bind(DataType SelectType)
        {
            // Language has to be assigned before Bind to take effect; an empty value is replaced
            // by CHS, and only exactly EN yields English labels.
            if (string.IsNullOrEmpty(Language))
            {
                Language = "CHS";
            }
            // The list is emptied first, so calling Bind again swaps the entries instead of adding
            // duplicates.
            cboTimeType.Items.Clear();
            // Day and DayNoAll differ only by the All entry; Year has three entries and Month has
            // two.
            switch (SelectType)
            {
                case DataType.Day:
                    cboTimeType.Items.Add(Language == "EN" ? "All" : "全部");
                    cboTimeType.Items.Add(Language == "EN" ? "Today" : "今天");
                    cboTimeType.Items.Add(Language == "EN" ? "Yesterday" : "昨天");
                    cboTimeType.Items.Add(Language == "EN" ? "This Week" : "本周");
                    cboTimeType.Items.Add(Language == "EN" ? "Last Week" : "上周");
                    cboTimeType.Items.Add(Language == "EN" ? "This Month" : "本月");
                    cboTimeType.Items.Add(Language == "EN" ? "Last Month" : "上月");
                    cboTimeType.Items.Add(Language == "EN" ? "Customize" : "自定义");
                    // Assigning Text on a drop-down list selects the matching entry and so runs
                    // the selection handler, leaving the dates filled when Bind returns.
                    cboTimeType.Text = Language == "EN" ? "Today" : "今天";
                    break;
                case DataType.Year:
                    cboTimeType.Items.Add(Language == "EN" ? "This Year" : "今年");
                    cboTimeType.Items.Add(Language == "EN" ? "Last Year" : "去年");
                    cboTimeType.Items.Add(Language == "EN" ? "Previous Year" : "前年");
                    cboTimeType.Text = Language == "EN" ? "This Year" : "今年";
                    break;
                case DataType.Month:
                    cboTimeType.Items.Add(Language == "EN" ? "This Month" : "本月");
                    cboTimeType.Items.Add(Language == "EN" ? "Last Month" : "上月");
                    cboTimeType.Text = Language == "EN" ? "This Month" : "本月";
                    break;
                case DataType.DayNoAll:
                    cboTimeType.Items.Add(Language == "EN" ? "Today" : "今天");
                    cboTimeType.Items.Add(Language == "EN" ? "Yesterday" : "昨天");
                    cboTimeType.Items.Add(Language == "EN" ? "This Week" : "本周");
                    cboTimeType.Items.Add(Language == "EN" ? "Last Week" : "上周");
                    cboTimeType.Items.Add(Language == "EN" ? "This Month" : "本月");
                    cboTimeType.Items.Add(Language == "EN" ? "Last Month" : "上月");
                    cboTimeType.Items.Add(Language == "EN" ? "Customize" : "自定义");
                    cboTimeType.Text = Language == "EN" ? "Today" : "今天";
                    break;
            }
        }

        /// <summary>
        /// 选项变更
        /// </summary>
        private void cboTimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pickers are disabled and given yyyy-MM-dd again on every selection, which clears
            // the blank look from All and the enabled state from Customize.
            dtpStartTime.Enabled = false;
            dtpEndTime.Enabled = false;
            dtpStartTime.CustomFormat = "yyyy-MM-dd";
            dtpEndTime.CustomFormat = "yyyy-MM-dd";

            // Chinese and English labels fall into the same case; any other text changes no dates.
            switch ((sender as ComboBox).Text)
            {
                case "今天":
                case "Today": // 今天
                    dtpStartTime.Value = DateTime.Today;
                    dtpEndTime.Value = DateTime.Today;
                    // Setting Value fires the picker's ValueChanged handler first; the explicit
                    // yyyy-MM-dd strings written here are the final result.
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "昨天":
                case "Yesterday":  // 昨天
                    dtpStartTime.Value = DateTime.Today.AddDays(-1);
                    dtpEndTime.Value = DateTime.Today.AddDays(-1);
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "本周":
                case "This Week": // 本周
                    // Sunday comes back as 0 and is turned into 7 so that a week runs Monday
                    // through Sunday.
                    int dayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
                    if (dayOfWeek == 0)
                    {
                        dayOfWeek = 7;
                    }
                    // For a Friday dayOfWeek is 5, giving today minus 4 (Monday) through today
                    // plus 2 (Sunday); the picker values carry the current time, while the strings
                    // hold only the date.
                    dtpStartTime.Value = DateTime.Now.AddDays(-dayOfWeek + 1);
                    dtpEndTime.Value = DateTime.Now.AddDays(-dayOfWeek + 7);
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "上周":
                case "Last Week": // 上周
                    int lastdayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
                    if (lastdayOfWeek == 0)
                    {
                        lastdayOfWeek = 7;
                    }
                    // For a Friday the start is today minus 11 days, the Monday before last, and
                    // the end today minus 5, last Sunday.
                    dtpStartTime.Value = DateTime.Now.AddDays(-lastdayOfWeek + 1 - 7);
                    dtpEndTime.Value = DateTime.Now.AddDays(-lastdayOfWeek);

                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "本月":
                case "This Month":  // 本月
                    // Printing the date with a literal 01 day and parsing it gives midnight on
                    // this month's first; one month on, minus one day, is the month's last day,
                    // the 31st in a 31-day month.
                    dtpStartTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01"));
                    dtpEndTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddMonths(1).AddDays(-1);
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "上月":
                case "Last Month":  // 上月  
                    // Last month starts one month before this month's first and ends the day
                    // before it, so its length never has to be known.
                    dtpStartTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddMonths(-1);
                    dtpEndTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddDays(-1);
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "自定义":
                case "Customize":  // 自定义
                    dtpStartTime.Value = DateTime.Today;
                    dtpEndTime.Value = DateTime.Today;
                    dtpStartTime.Enabled = true;
                    dtpEndTime.Enabled = true;

                    dtpStartTime.Format = DateTimePickerFormat.Custom;
                    dtpEndTime.Format = DateTimePickerFormat.Custom;
                    dtpEndTime.Text = dtpEndTime.Text;
                    // The yyyy-MM-dd custom format makes the picker Text the same shape as the
                    // strings stored by the other cases.
                    StartTime = dtpStartTime.Text;
                    EndTime = dtpEndTime.Text;
                    break;
                case "全部":
                case "All":  // 全部
                   // A format of one space blanks the picker display without changing Value; the
                   // empty strings mean no limit on either side.
                   dtpStartTime.CustomFormat = " ";
                    dtpEndTime.CustomFormat = " ";
                    StartTime = string.Empty ;
                    EndTime = string.Empty;
                     break;
                case "今年":
                case "This Year":  // 今年
                    // Only yyyy comes from today; the 01-01 and 12-31 parts are literal text, so
                    // the range covers the whole current year.
                    dtpStartTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01"));
                    dtpEndTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-12-31"));
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "去年":
                case "Last Year":  // 去年
                    // Whole-year shifts via AddYears: one year back here, two for Previous Year.
                    dtpStartTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).AddYears(-1);
                    dtpEndTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-12-31")).AddYears(-1);
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
                case "前年":
                case "Previous Year":  // 前年
                    dtpStartTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).AddYears(-2);
                    dtpEndTime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-12-31")).AddYears(-2);
                    StartTime = dtpStartTime.Value.ToString("yyyy-MM-dd");
                    EndTime = dtpEndTime.Value.ToString("yyyy-MM-dd");
                    break;
            }
        }

        /// <summary>
        /// 控件加载时默认选中的时间类型
        /// </summary>
        public string dateTypeValue;

        /// <summary>
        /// 控件格式化
        /// </summary>
        private void DateTimeControl_Load(object sender, EventArgs e)
        {
            // dateTypeValue, if set before loading, picks the first entry; otherwise Today is
            // chosen, in English only when Language is EN.
            if (string.IsNullOrEmpty(dateTypeValue))
            {
                dateTypeValue = Language == "EN" ? "Today" : "今天";
            }
            // A change of selection caused by this assignment runs the selection handler and fills
            // the dates.
            cboTimeType.Text = dateTypeValue;
        }

        /// <summary>
        /// 获得当前选择的时间类型
        /// </summary>
        public string GetDateTypeValue
        {
            get
            {
                // Gives the label as displayed, so it is English text when Language is EN.
                return cboTimeType.Text;
            }
        }
        /// <summary>
        /// 实时刷新开始时间
        /// </summary>
        private void dtpStartTime_ValueChanged(object sender, EventArgs e)
        {
            // Copies the start picker's displayed text into StartTime, which is how user edits
            // under Customize are published.
            StartTime = dtpStartTime.Text;
        }

        /// <summary>
        /// 实时刷新结束时间
        /// </summary>
        private void dtpEndTime_ValueChanged(object sender, EventArgs e)
        {
            EndTime = dtpEndTime.Text;
        }

        /// <summary>
        /// 输入完成后校验时间范围
        /// </summary>
        private void dtpStartTime_Leave(object sender, EventArgs e)
        {            
            // The comparison uses full Values with time of day; the warning changes nothing, and
            // leaving the end picker repeats the same check.
            if (dtpEndTime.Value < dtpStartTime.Value)
            {
                MessageBox.Show(Language == "EN" ? "End time must be greater than start time" : "结束时间必须大于开始时间");
            }
        }

        /// <summary>
        /// 输入完成后校验时间范围
        /// </summary>
        private void dtpEndTime_Leave(object sender, EventArgs e)
        {            
            if (dtpEndTime.Value < dtpStartTime.Value)
            {
                MessageBox.Show(Language == "EN" ? "End time must be greater than start time" : "结束时间必须大于开始时间");
            }
        }


        /// <summary>
        /// 解决combo下拉框项目无法水平对齐的问题
        /// </summary>
        private void cboTimeType_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no entry to paint, so that call draws nothing.
            if (e.Index > -1)
            {
                e.DrawBackground();
                e.DrawFocusRectangle();
                StringFormat sf = new StringFormat();
                // Each label is drawn left-aligned and vertically centred in its item rectangle
                // with the colours supplied by the event.
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(cboTimeType.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds, sf);
            }
        }

        private string _language;

        /// <summary>
        /// Labels and messages are English only for the exact value EN; null or anything else gives
        /// Chinese.
        /// </summary>
        public string Language
        {
            set { _language = value; }

            get
            {

                return _language;
            }
        }
    }

}
