/*
 * A plain list of LocalFile items that adds no members beyond a parameterless constructor.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

namespace BillCommon
{
    public class UpdateFileList : List<LocalFile>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateFileList()
        {
        }
    }
}
