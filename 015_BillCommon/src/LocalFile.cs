namespace BillCommon
{
    /// <summary>
    /// 更新文件列表中的一项
    /// </summary>
    public class LocalFile
    {
    }
}
