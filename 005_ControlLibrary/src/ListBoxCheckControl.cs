/*
 * Moves entries between two string-keyed dictionaries, LeftData and RightData, and mirrors their
 * keys in the left and right list boxes. The bind methods turn each DataTable row into a display
 * key with CombineKey and store the row's ColumnNameUnique value under it. Binding does not touch
 * the list boxes, so InitialData must be called afterwards to show the entries. The four button
 * handlers move entries from one dictionary to the other and redraw both lists. GetKeys and
 * GetValues export a dictionary's contents as arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class ListBoxCheckControl : UserControl
    {
        #region 私有字段
        /// <summary>
        /// The key is the display text shown in the list box and the value is the unique column
        /// value, so two rows whose combined text is equal cannot both be held in one dictionary.
        /// </summary>
        public Dictionary<string, object> LeftData = new Dictionary<string, object>();
        public Dictionary<string, object> RightData = new Dictionary<string, object>();
        /// <summary>
        /// Scratch list that the move-all handlers reuse to hold a snapshot of keys.
        /// </summary>
        private List<string> list = new List<string>();
        #endregion
        #region 公共属性
        /// <summary>
        /// Must be set before either bind method runs, because CombineKey reads its Length.
        /// </summary>
        public string[] ColumnNames { get; set; }
        /// <summary>
        /// JoinStartChar and JoinEndChar wrap every column value after the first one.
        /// </summary>
        public string JoinStartChar { get; set; }
        public string JoinEndChar { get; set; }
        public string ColumnNameUnique { get; set; }
        /// <summary>
        /// Optional; when a column's text is empty, the value stored under that column name is used
        /// instead.
        /// </summary>
        public Dictionary<string, object> ColumnEmptyDefaultDic { get; set; }
        /// <summary>
        /// LeftText and RightText are copied to the labels on Load, so set them before the control
        /// loads.
        /// </summary>
        public string LeftText { get; set; }
        public string RightText { get; set; }
        public ListBoxCheckControl()
        {
            InitializeComponent();
        }
        #endregion
        #region 动作函数
        /// <summary>
        /// 绑定右侧数据集
        /// </summary>
        /// <param name="dt"></param>
        public void BindRightData(DataTable dt)
        {
            // Add throws on a key that is already present, whether it comes from a duplicate row
            // or an earlier call; existing entries are kept.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                string tag = CombineKey(dt.Rows[j]);
                RightData.Add(tag, dt.Rows[j][ColumnNameUnique]);
            }
        }
        /// <summary>
        /// 绑定左侧数据集
        /// </summary>
        /// <param name="dt"></param>
        public void BindLeftData(DataTable dt)
        {
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                string tag = CombineKey(dt.Rows[j]);
                LeftData.Add(tag, dt.Rows[j][ColumnNameUnique]);
            }
        }
        /// <summary>
        /// 合并从数据库读取到的内容作为key
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string CombineKey(DataRow row)
        {
            string retValue = "";
            // Example: with ColumnNames {"Name","Code"}, "(" and ")", Name="Tom" and an empty Code
            // with default "N/A", the key is "Tom(N/A)". While retValue is still empty, the next
            // value is added without wrapping, so an empty first column leaves the second one
            // unwrapped.
            for (int j = 0; j < ColumnNames.Length; j++)
            {
                //定义empty values
                if (string.IsNullOrEmpty(row[ColumnNames[j]].ToString()) && ColumnEmptyDefaultDic != null && ColumnEmptyDefaultDic.ContainsKey(ColumnNames[j]))
                {
                    // A DBNull cell converts to an empty string, so null columns also take the
                    // default.
                    var defultValue = ColumnEmptyDefaultDic[ColumnNames[j]];
                    if (string.IsNullOrEmpty(retValue))
                        retValue = $"{defultValue}";
                    else
                        retValue = retValue + JoinStartChar + defultValue + JoinEndChar;

                }
                else
                {
                    if (string.IsNullOrEmpty(retValue))
                        retValue = row[ColumnNames[j]].ToString();
                    else
                        retValue = retValue + JoinStartChar + row[ColumnNames[j]].ToString() + JoinEndChar;
                }
            }
            return retValue;
        }
        /// <summary>
        /// 显示到控件
        /// </summary>
        /// <param name="listbox"></param>
        /// <param name="list"></param>
        private void ShowListBox(ListBox listbox, Dictionary<string, object> list)
        {
            // The box is cleared first so that it holds exactly the dictionary's keys after a
            // move.
            listbox.Items.Clear();
            foreach (var item in list)
            {
                listbox.Items.Add(item.Key);
            }
        }
        #region 添加
        /// <summary>
        /// 添加单个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJoinOne_Click(object sender, EventArgs e)
        {
            // Without a selection there is no key to move, so the handler only shows a prompt.
            if (lstLeft.SelectedItem == null)
            {
                MessageBox.Show("选择移动项");
                return;
            }
            //判断添加到右边的字典中是否不存在，不存在才添加，确保不重复
            var tag = lstLeft.SelectedItem.ToString();
            // If the key is already on the right, the right value is kept and the left entry is
            // dropped.
            if (!RightData.ContainsKey(tag))
                RightData.Add(tag, LeftData[tag]);
            LeftData.Remove(tag);
            ShowListBox(lstLeft, LeftData);
            ShowListBox(lstRight, RightData);
        }
        /// <summary>
        /// 添加全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJoinAll_Click(object sender, EventArgs e)
        {
            // The keys are copied first, because LeftData is cleared after the loop.
            list.Clear();
            foreach (var item in LeftData)
            {
                if (!list.Contains(item.Key))
                    list.Add(item.Key);
            }
            for (int i = 0; i < list.Count; i++)
            {
                // Keys that are already on the right keep their right value.
                if (!RightData.ContainsKey(list[i]))
                    RightData.Add(list[i], LeftData[list[i]]);
            }
            // Every left entry is removed, including those skipped above.
            LeftData.Clear();
            ShowListBox(lstLeft, LeftData);
            ShowListBox(lstRight, RightData);
        }
        #endregion

        #region 移除
        /// <summary>
        /// 移除单个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveOne_Click(object sender, EventArgs e)
        {
            if (lstRight.SelectedItem == null)
            {
                MessageBox.Show("选择移动项");
                return;
            }
            // The selected item is the dictionary key, because ShowListBox adds only keys.
            var tag = lstRight.SelectedItem.ToString();
            // Mirrors btnJoinOne_Click: an existing left value wins over the right one.
            if (!LeftData.ContainsKey(tag))
                LeftData.Add(tag, RightData[tag]);
            RightData.Remove(tag);
            ShowListBox(lstRight, RightData);
            ShowListBox(lstLeft, LeftData);
        }
        /// <summary>
        /// 移除全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // The key snapshot is needed because RightData is cleared after the copy.
            list.Clear();
            foreach (var item in RightData)
            {
                if (!list.Contains(item.Key))
                    list.Add(item.Key);
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (!LeftData.ContainsKey(list[i]))
                    LeftData.Add(list[i], RightData[list[i]]);
            }
            RightData.Clear();
            ShowListBox(lstRight, RightData);
            ShowListBox(lstLeft, LeftData);
        }
        #endregion
        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxCheckControl_Load(object sender, EventArgs e)
        {
            // Null or empty LeftText and RightText overwrite the designer's label text.
            lblCheck.Text = LeftText;
            lblChecked.Text = RightText;
        }
        /// <summary>
        /// 初始化数据,加载到列表框中
        /// </summary>
        public void InitialData()
        {
            // Clearing first lets this method be called again after new binding without
            // duplicating items.
            lstLeft.Items.Clear();
            lstRight.Items.Clear();
            ResultToCollection(LeftData, lstLeft);
            ResultToCollection(RightData, lstRight);
        }
        /// <summary>
        /// 写入到listbox中
        /// </summary>
        /// <param name="list">要写入的字典数据集</param>
        /// <param name="listbox">写入listbox</param>
        private void ResultToCollection(Dictionary<string, object> list, ListBox listbox)
        {
            // A null or empty dictionary leaves the box empty rather than throwing.
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    listbox.Items.Add(item.Key);
                }
            }
        }
        /// <summary>
        /// 得到结果集
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public object[] GetValues(Dictionary<string, object> list)
        {
            // The values come out in the dictionary's enumeration order, which matches the order
            // of GetKeys for an unchanged dictionary.
            object[] values = new object[list.Count];
            //把value的集合复制到数组中
            list.Values.CopyTo(values, 0);
            return values;
        }
        public string[] GetKeys(Dictionary<string, object> list)
        {
            // The array is sized to Count so that CopyTo fills it exactly.
            string[] values = new string[list.Count];
            //把key的集合复制到数组中
            list.Keys.CopyTo(values, 0);
            return values;
        }
        #endregion
    }
}
