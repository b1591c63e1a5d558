/*
 * Builds JSON request bodies by hand for call control, queue and extension requests and posts each
 * one with CommMethod.PostJson to the base Url plus an endpoint path, with the token from
 * construction added as a query parameter. The methods share only these two fields and do not
 * depend on each other, and each returns the raw response text without parsing it. Optional fields
 * are written only when their string argument is non-empty, so those arguments must not be null.
 */
using System;
using System.Linq;
using System.Text;
using TELSALIA.BillCommon.BusinessLogic.Common;

namespace Yeastar_SInterface
{
    public class CallCenterMethod
    {
        /// <summary>
        /// Token and Url are fixed at construction. Url is joined directly to paths that begin with
        /// a slash, so a trailing slash on Url produces a double slash in every request.
        /// </summary>
        String Token;
        string Url;
        public CallCenterMethod(string _token, string _url)
        {
            this.Token = _token;
            this.Url = _url;
        }

        public string Transfer(string channelid, string number, string dialpermission)
        {
            // Example: channelid C1, number 1001 and an empty dialpermission give the body
            // {"channelid":"C1","number":"1001"}. A null dialpermission throws
            // NullReferenceException at the Length check.
            string url = Url + "/call/transfer?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\":\"{0}\"", channelid);
            sb.AppendFormat(",\"number\":\"{0}\"", number);
            if (dialpermission.Length > 0)
            {
                sb.AppendFormat(",\"dialpermission\":\"{0}\"", dialpermission);
            }
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        /// <summary>
        /// Has the same shape as Transfer, but the target field is named tonumber, and
        /// dialpermission defaults to empty so the field is left out unless given.
        /// </summary>
        public string Attended_Transfer(string channelid, string tonumber, string dialpermission = "")
        {
            string url = Url + "/call/attended_transfer?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\":\"{0}\"", channelid);
            sb.AppendFormat(",\"tonumber\":\"{0}\"", tonumber);
            if (dialpermission.Length > 0)
            {
                sb.AppendFormat(",\"dialpermission\":\"{0}\"", dialpermission);
            }
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string Attended_Transfer_Operate(string channelid, YeastarEnums.Operate operate)
        {
            string url = Url + "/call/attended_transfer_operate?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\":\"{0}\"", channelid);
            // The enum is formatted by its member name, so Operate.swap is sent as "swap".
            // Renaming an enum member therefore changes the value the endpoint receives.
            sb.AppendFormat(",\"operate\":\"{0}\"", operate);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        /// <summary>
        /// Hangup, Hold and Unhold differ only in the endpoint path, and each sends a body holding
        /// just the channel id.
        /// </summary>
        public string Hangup(string channelid)
        {
            string url = Url + "/call/hangup?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\":\"{0}\"", channelid);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string Hold(string channelid)
        {
            string url = Url + "/call/hold?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\":\"{0}\"", channelid);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string Unhold(string channelid)
        {
            string url = Url + "/call/unhold?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\":\"{0}\"", channelid);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string Call(string caller, string callee, string dialpermission = "")
        {
            string url = Url + "/call/dial?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"caller\":\"{0}\"", caller);
            sb.AppendFormat(",\"callee\":\"{0}\"", callee);
            if (dialpermission.Length > 0)
            {
                sb.AppendFormat(",\"dialpermission\":\"{0}\"", dialpermission);
            }
            // autoanswer is always sent as "no". With an empty dialpermission the body is
            // {"caller":"A","callee":"B","autoanswer":"no"}.
            sb.Append(",\"autoanswer\":\"no\"");
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        /// <summary>
        /// 外线通话，接受呼叫请求
        /// </summary>
        public string InboundAccept(string channelid)
        {
            string url = Url + "/call/accept_inbound?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // Only the channel id is sent, and accept and refuse differ only in their path. The
            // space after the colon does not change the JSON.
            sb.AppendFormat("\"channelid\": \"{0}\"", channelid);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        /// <summary>
        /// 外线通话，拒绝呼叫请求
        /// </summary>
        public string InboundRefuse(string channelid)
        {
            string url = Url + "/call/refuse_inbound?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\": \"{0}\"", channelid);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        /// <summary>
        /// 添加成员
        /// </summary>
        public string Add_Member(string channelid, string number, string dialpermission = "")
        {
            // Builds the same body as Transfer, with dialpermission optional and omitted when
            // empty.
            string url = Url + "/call/add_member?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"channelid\": \"{0}\"", channelid);
            sb.AppendFormat(",\"number\": \"{0}\"", number);
            if (dialpermission.Length > 0)
            {
                sb.AppendFormat(",\"dialpermission\": \"{0}\"", dialpermission);
            }
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string PlayVoice(string number, string prompt)
        {
            string url = Url + "/call/playprompt?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // Every field except the last is written with its own trailing comma, so a field added
            // after volume needs a comma added to the volume line. count, autoanswer and volume
            // are fixed at 10, no and 10, and dialpermission is filled from the number argument.
            sb.AppendFormat("\"number\":\"{0}\",", number);
            sb.AppendFormat("\"prompt\":\"{0}\",", prompt);
            sb.Append("\"count\":\"10\",");
            sb.AppendFormat("\"dialpermission\":\"{0}\",", number);
            sb.Append("\"autoanswer\":\"no\",");
            sb.Append("\"volume\":\"10\"");
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string QueryQueue(string number)
        {
            // Queries use the same POST-with-JSON pattern as the call requests, and the result is
            // returned as received for the caller to parse.
            string url = Url + "/queue/query?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"number\": \"{0}\"", number);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string UpdateQueue(string number, string agents, string ringstrategy)
        {
            string url = Url + "/queue/update?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"number\": \"{0}\"", number);
            sb.AppendFormat(",\"agents\": \"{0}\"", agents);
            // ringstrategy is optional: an empty string leaves the field out of the request, while
            // agents is always sent as the given text.
            if (ringstrategy.Length > 0)
            {
                sb.AppendFormat(",\"ringstrategy\": \"{0}\"", ringstrategy);
            }
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string Add_dynamicagent(string queuenumber, string extnumber, string password)
        {
            string url = Url + "/queue/add_dynamicagent?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"queuenumber\": \"{0}\"", queuenumber);
            sb.AppendFormat(",\"extnumber\": \"{0}\"", extnumber);
            // The password field is sent only when it is non-empty.
            if (password.Length > 0)
            {
                sb.AppendFormat(",\"password\": \"{0}\"", password);
            }
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }

        public string Query_Extension(string ext)
        {
            string url = Url + "/extension/query?token=" + Token;
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // The extension argument is sent under the key number, the same key QueryQueue uses
            // for the queue.
            sb.AppendFormat("\"number\": \"{0}\"", ext);
            sb.Append("}");
            string receive = CommMethod.PostJson(url, sb.ToString());
            return receive;
        }
    }
}
