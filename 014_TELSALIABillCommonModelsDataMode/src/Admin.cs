/*
 * Holds one administrator account as plain settable properties, each backed by a private field
 * with no validation, so whatever a caller assigns is stored as is. Unset members keep their
 * defaults: 0 for AdminID and null for every string and for the DataTable. The class has no
 * methods or constructor logic, so filling it and keeping its values consistent with any store is
 * left to the code that uses it.
 */
namespace TELSALIA.BillCommon.Models.DataModel
{
    public class Admin
    {
        #region 实体字段

        /// <summary>
        /// 管理员ID
        /// </summary>
        private int _adminid;

        public int AdminID
        {
            get { return _adminid; }
            set { _adminid = value; }
        }

        /// <summary>
        /// 账号
        /// </summary>
        private string _username;

        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// 真实姓名
        /// </summary>
        private string _truename;

        public string TrueName
        {
            get { return _truename; }
            set { _truename = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        private string _password;

        public string PassWord
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Email
        /// </summary>
        private string _email;

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// 功能权限
        /// </summary>
        private string _functionauthority;

        public string FunctionAuthority
        {
            get { return _functionauthority; }
            set { _functionauthority = value; }
        }

        /// <summary>
        /// 话务权限
        /// </summary>
        private string _telephonetrafficauthority;

        public string TelephoneTrafficAuthority
        {
            get { return _telephonetrafficauthority; }
            set { _telephonetrafficauthority = value; }
        }

        //员工权限绑定信息
        private System.Data.DataTable authorityemployeedata;
        /// <summary>
        /// Stores the DataTable reference itself, not a copy, so rows changed through this property
        /// are seen by every holder of the same table. It stays null until assigned.
        /// </summary>
        public System.Data.DataTable AuthorityEmployeeData
        {
            get { return authorityemployeedata; }
            set { authorityemployeedata = value; }
        }

        #endregion
    }
}
