/*
 * Regex format checks: IsTelNum accepts one or more digits after an optional leading plus, and
 * rejects null and empty text.
 */
using System.Text.RegularExpressions;

namespace ProgramUtil
{
    /// <summary>
    /// 常用格式校验
    /// </summary>
    public static class CommValidate
    {
        /// <summary>
        /// 是否为电话号码：数字，可带国际前缀“+”
        /// </summary>
        public static bool IsTelNum(string text)
        {
            return text != null && Regex.IsMatch(text, @"^\+?\d+$");
        }
    }
}
