using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// 员工（话单记录所属的员工）
    /// </summary>
    [Serializable]
    public class Employee
    {
    }
}
