/*
 * Records one balance change for an employee and department against a call record, keeping the
 * balance before, the charge and the balance after as decimals. The class only stores values:
 * AfterBalance is not derived from BeforeBalance and Charge, so a caller that changes one must set
 * the others itself for the three to stay consistent. IDs default to 0 and strings to null when
 * not assigned.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    public class Balancelog
    {
        #region 实体字段

        /// <summary>
        /// 记录ID
        /// </summary>
        private int _balancelogid;

        public int BalanceLogID
        {
            get { return _balancelogid; }
            set { _balancelogid = value; }
        }

        /// <summary>
        /// 员工ID
        /// </summary>
        private int _employeeid;

        public int EmployeeID
        {
            get { return _employeeid; }
            set { _employeeid = value; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        private int _departmentid;

        public int DepartmentID
        {
            get { return _departmentid; }
            set { _departmentid = value; }
        }

        /// <summary>
        /// 话单ID
        /// </summary>
        private int _callrecordid;

        /// <summary>
        /// CallRecordID is an int here, matching CallRecord.CallRecordID, while CallInOutRecord
        /// stores its CallRecordID as a string, so joining those needs a conversion.
        /// </summary>
        public int CallRecordID
        {
            get { return _callrecordid; }
            set { _callrecordid = value; }
        }

        /// <summary>
        /// 工号
        /// </summary>
        private string _employeenumber;

        public string EmployeeNumber
        {
            get { return _employeenumber; }
            set { _employeenumber = value; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        private string _departmentname;

        public string DepartmentName
        {
            get { return _departmentname; }
            set { _departmentname = value; }
        }

        /// <summary>
        /// 余额变化前
        /// </summary>
        private decimal _beforebalance;

        public decimal BeforeBalance
        {
            get { return _beforebalance; }
            set { _beforebalance = value; }
        }

        /// <summary>
        /// 费用
        /// </summary>
        private decimal _charge;

        public decimal Charge
        {
            get { return _charge; }
            set { _charge = value; }
        }

        /// <summary>
        /// 余额变化后
        /// </summary>
        private decimal _afterbalance;

        public decimal AfterBalance
        {
            get { return _afterbalance; }
            set { _afterbalance = value; }
        }

        /// <summary>
        /// 日志日期
        /// </summary>
        private DateTime _logdate;

        /// <summary>
        /// LogDate is a DateTime value, so an instance that never sets it reports DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime LogDate
        {
            get { return _logdate; }
            set { _logdate = value; }
        }

        #endregion
    }
}
