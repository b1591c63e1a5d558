/*
 * Creates a wakeup call for an extension by posting a one-entry wakeup array, and returns only the
 * status field of the response.
 */
using System;
using System.Linq;
using System.Text;
using TELSALIA.BillCommon.BusinessLogic.Common;

namespace Yeastar_SInterface
{
    public class MiddlewareMethod
    {
        String Token;
        string Url;
        public MiddlewareMethod(string _token, string _url)
        {
            this.Token = _token;
            this.Url = _url;
        }

        public string WakeupCall(string Num,string Time, string Prompt="1",
            string repeats = "1", string type = "onetime", string repeatinterval = "5")
        {
            string url = Url + "/wakeupcall/create?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"extid\":\"{0}\",",Num);
            sb.Append("\"wakeup\":[");
            sb.Append("{");
            sb.AppendFormat("\"time\":\"{0}\",", Time);
            sb.AppendFormat("\"type\":\"{0}\",",type);
            sb.AppendFormat("\"repeats\":\"{0}\",", repeats);
            sb.AppendFormat("\"repeatinterval\":\"{0}\"", repeatinterval);
            // Prompt's default of "1" leaves the field out. For example, WakeupCall("1001","T")
            // sends
            // {"extid":"1001","wakeup":[{"time":"T","type":"onetime","repeats":"1","repeatinterval":"5"}]}.
            if (Prompt!="1")
            {
                sb.AppendFormat(",\"Prompt\":\"{0}\"",Prompt);
                
            }
            sb.Append("}");
            sb.Append("]");
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return CommMethod.JsonString(receive, "status");
        }
    }
}
