using System.Windows.Forms;

namespace SpecialText
{
    /// <summary>
    /// 输入特殊字符（如结束字符）的文本框
    /// </summary>
    public class SpecialText : TextBox
    {
    }
}
