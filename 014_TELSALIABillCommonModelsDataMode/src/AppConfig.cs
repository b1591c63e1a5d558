/*
 * Carries one configuration entry as a string ID plus a key and value pair, all null until set.
 * The class does no parsing or uniqueness check, so two instances may hold the same ItemKey, and
 * callers must convert ItemValue to any other type themselves.
 */
namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// 应用程序配置类
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// 身份ID
        /// </summary>
        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 配置key
        /// </summary>
        private string itemKey;

        public string ItemKey
        {
            get { return itemKey; }
            set { itemKey = value; }
        }

        /// <summary>
        /// 配置Value
        /// </summary>
        private string itemValue;

        public string ItemValue
        {
            get { return itemValue; }
            set { itemValue = value; }
        }
    }
}
