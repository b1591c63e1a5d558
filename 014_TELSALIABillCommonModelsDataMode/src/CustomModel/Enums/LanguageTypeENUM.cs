/*
 * Two language choices, with the default underlying values 0 and 1.
 */
namespace TELSALIA.BillCommon.Models.CustomModel.Enums
{
    /// <summary>
    /// 界面语言（简体为原文，不需转换）
    /// </summary>
    public enum LanguageTypeENUM
    {
        繁体,
        英文
    }
}
