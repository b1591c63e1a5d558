/*
 * Talks to a JSON API over HTTPS within one session. Login runs a two-step challenge and login
 * exchange, then stores the returned cookie, a locally computed PMS token and the endpoint URL in
 * an Https instance that every other method reads. Each operation builds its JSON body by string
 * concatenation, logs it with token and cookie values masked, and POSTs it to the stored URL. Only
 * status "0" in the deserialized Result counts as success. Without a stored cookie and URL the
 * operations return false without sending anything, so Login must succeed first; exceptions from
 * RequestS are not caught and reach the caller.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using TELSALIA.BillCommon.BusinessLogic.Common;
using Newtonsoft.Json;

namespace GrandstreamInterface
{
    public class RequestMethod
    {
        /// <summary>
        /// Session holder; null until the first Login and replaced at the start of every Login, so
        /// a failed Login also drops any earlier session.
        /// </summary>
        private Https https;

        /// <summary>
        /// Masks the string values of "token" and "cookie" keys before text goes to the log,
        /// keeping the key and quotes; for example "token": "ab12" becomes "token": "******". The
        /// match is case-sensitive and needs a string value, so other keys and non-string values
        /// pass through unchanged; null or empty text is returned as is.
        /// </summary>
        private static string HideSecrets(string text)
        {
            if (string.IsNullOrEmpty(text)) {
                return text;
            }

            return Regex.Replace(text, "(\"(?:token|cookie)\"\\s*:\\s*\")[^\"]*\"", "$1******\"");
        }

        /// <summary>
        /// Escapes a value for use inside a quoted JSON string, without the surrounding quotes.
        /// </summary>
        private static string JsonText(string value)
        {
            // JsonConvert.ToString yields a quoted JSON literal, and the Substring drops its first
            // and last character; for example a"b gives "a\"b" and then a\"b. A null value is
            // turned into an empty string first, so the result is empty.
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }

        /// <summary>
        /// Returns true only when both steps answer with status "0" and a response object; any
        /// other reply returns false with no session stored.
        /// </summary>
        public bool Login(string url, string userName, string passWord, string pmsUserName, string pmsPassWord)
        {
            this.https = new Https();
            // "Tls12" makes every RequestS call on this session set the process-wide protocol to
            // TLS 1.2.
            this.https.STls = "Tls12";
            string sContent = "{\"request\": {\"action\": \"challenge\", \"user\": \"" + userName + "\"}}";
            // Request and reply are both logged with secrets masked; the reply log ends with a
            // dashed separator line.
            CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(sContent), "潮流请求");
            string text = this.https.RequestS(url, "POST", sContent, "json");
            CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(text) + "\r\n----------------------------------", "潮流请求");
            Result result = JsonConvert.DeserializeObject<Result>(text);
            // The response object must be present because its challenge value feeds the hash in
            // the next step.
            if (result != null && result.status == "0" && result.response != null) {
                // The password leaves the process only inside this hash of the server's challenge
                // followed by the password, which the second request sends as its token.
                string str = CommMethod.Md5Hash(result.response.challenge + passWord);
                sContent = "{\"request\": {\"action\": \"login\",\"token\": \"" + str + "\",\"user\": \"" + userName + "\"}}";
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(sContent), "潮流请求");
                text = this.https.RequestS(url, "POST", sContent, "json");
                // Here the reply is deserialized before it is logged, the reverse of the challenge
                // step, so a parse that throws leaves this reply unlogged.
                result = JsonConvert.DeserializeObject<Result>(text);
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(text) + "\r\n----------------------------------", "潮流请求");
                if (result != null && result.status == "0" && result.response != null) {
                    // The second reply's cookie becomes the session key that later request bodies
                    // carry in their "cookie" field.
                    this.https.cookie = result.response.cookie;
                    // The PMS token is derived locally from the PMS user name followed by the PMS
                    // password; it is sent as "token" in each pmsapi request.
                    this.https.PMSToken = CommMethod.Md5Hash(pmsUserName + pmsPassWord);
                    // The URL is stored only after success, and every later request is posted to
                    // it rather than taking a URL argument.
                    this.https.url = url;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends the stored cookie in a logout request and returns true on status "0"; the stored
        /// cookie and URL are left in place. Without them nothing is sent and false is returned.
        /// </summary>
        public bool Logout()
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.url)) {
                string sContent = "{\"request\": {\"action\": \"logout\", \"cookie\": \"" + this.https.cookie + "\"}}";
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(sContent), "潮流请求");
                string text = this.https.RequestS(this.https.url, "POST", sContent, "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(text) + "\r\n----------------------------------", "潮流请求");
                Result result = JsonConvert.DeserializeObject<Result>(text);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Besides the cookie and URL, only this method also requires a non-empty PMS token before
        /// sending. ext fills both address and room, and action is passed as w_action unchanged.
        /// </summary>
        public bool Wake(string ext, DateTime dtWake, string action)
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.PMSToken) && !string.IsNullOrEmpty(this.https.url)) {
                string pMSToken = this.https.PMSToken;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("{");
                stringBuilder.Append("\"request\": {");
                stringBuilder.Append("\"action\": \"pmsapi\",");
                stringBuilder.AppendFormat("\"token\": \"{0}\",", pMSToken);
                stringBuilder.Append("\"format\": \"json\",");
                stringBuilder.AppendFormat("\"cookie\": \"{0}\",", this.https.cookie);
                stringBuilder.Append("\"data\": {");
                stringBuilder.Append("\"wakeup\": {");
                stringBuilder.AppendFormat("\"address\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"room\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"w_action\": \"{0}\",", action);
                stringBuilder.Append("\"w_mode\": \"1\",");
                // Wake date and time go as separate strings; HH is the 24-hour clock, so 19:05
                // gives w_time "1905" and 07:05 gives "0705".
                stringBuilder.AppendFormat("\"w_date\": \"{0}\",", dtWake.ToString("yyyyMMdd"));
                stringBuilder.AppendFormat("\"w_time\": \"{0}\"", dtWake.ToString("HHmm"));
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(stringBuilder.ToString()), "潮流请求");
                string sContent = this.https.RequestS(this.https.url, "POST", stringBuilder.ToString(), "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(sContent) + "\r\n----------------------------------", "潮流请求");
                // Only status is read from the reply, so a reply without a response object still
                // counts as success.
                Result result = JsonConvert.DeserializeObject<Result>(sContent);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike Wake, this method does not check the PMS token; a null token formats as an empty
        /// string, so the request is still sent with "token": "".
        /// </summary>
        public bool CheckIn(string ext, DateTime dateIn, string grade, string language, string name)
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.url)) {
                string pMSToken = this.https.PMSToken;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("{");
                stringBuilder.Append("\"request\": {");
                stringBuilder.Append("\"action\": \"pmsapi\",");
                stringBuilder.AppendFormat("\"token\": \"{0}\",", pMSToken);
                stringBuilder.Append("\"format\": \"json\",");
                stringBuilder.AppendFormat("\"cookie\": \"{0}\",", this.https.cookie);
                stringBuilder.Append("\"data\": {");
                stringBuilder.Append("\"checkin\": {");
                // Caller values here pass through JsonText, so a quote or backslash in ext,
                // language, name or grade stays inside its JSON string. ext fills address, room
                // and account, and name fills both firstname and lastname.
                stringBuilder.AppendFormat("\"address\": \"{0}\",", JsonText(ext));
                stringBuilder.AppendFormat("\"room\": \"{0}\",", JsonText(ext));
                stringBuilder.AppendFormat("\"account\": \"{0}\",", JsonText(ext));
                stringBuilder.AppendFormat("\"datein\": \"{0}\",", dateIn.ToString("yyyyMMdd"));
                // The departure date is one calendar month after dateIn; AddMonths clamps to the
                // last day of a shorter month, so day 31 becomes day 30 when the next month has 30
                // days.
                stringBuilder.AppendFormat("\"dateout\": \"{0}\",", dateIn.AddMonths(1).ToString("yyyyMMdd"));
                stringBuilder.AppendFormat("\"language\": \"{0}\",", JsonText(language));
                stringBuilder.AppendFormat("\"firstname\": \"{0}\",", JsonText(name));
                stringBuilder.AppendFormat("\"lastname\": \"{0}\",", JsonText(name));
                // vipcode and credit are fixed literals, not taken from any argument.
                stringBuilder.Append("\"vipcode\": \"1234\",");
                stringBuilder.AppendFormat("\"cos\": \"{0}\",", JsonText(grade));
                stringBuilder.Append("\"credit\": \"100\"");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                // The body is logged masked, while the unmasked string is what RequestS sends.
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(stringBuilder.ToString()), "潮流请求");
                string sContent = this.https.RequestS(this.https.url, "POST", stringBuilder.ToString(), "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(sContent) + "\r\n----------------------------------", "潮流请求");
                Result result = JsonConvert.DeserializeObject<Result>(sContent);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends only the extension, as both address and room, inside a "checkout" object; success
        /// is status "0".
        /// </summary>
        public bool CheckOut(string ext)
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.url)) {
                string pMSToken = this.https.PMSToken;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("{");
                stringBuilder.Append("\"request\": {");
                stringBuilder.Append("\"action\": \"pmsapi\",");
                stringBuilder.AppendFormat("\"token\": \"{0}\",", pMSToken);
                stringBuilder.Append("\"format\": \"json\",");
                stringBuilder.AppendFormat("\"cookie\": \"{0}\",", this.https.cookie);
                stringBuilder.Append("\"data\": {");
                stringBuilder.Append("\"checkout\": {");
                stringBuilder.AppendFormat("\"address\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"room\": \"{0}\"", ext);
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(stringBuilder.ToString()), "潮流请求");
                string sContent = this.https.RequestS(this.https.url, "POST", stringBuilder.ToString(), "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(sContent) + "\r\n----------------------------------", "潮流请求");
                Result result = JsonConvert.DeserializeObject<Result>(sContent);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends the same address, room, account, date and cos fields as CheckIn, with the same
        /// one-month departure rule, but without guest name, language or the fixed literals.
        /// </summary>
        public bool Update(string ext, string grade, DateTime dateIn)
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.url)) {
                string pMSToken = this.https.PMSToken;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("{");
                stringBuilder.Append("\"request\": {");
                stringBuilder.Append("\"action\": \"pmsapi\",");
                stringBuilder.AppendFormat("\"token\": \"{0}\",", pMSToken);
                stringBuilder.Append("\"format\": \"json\",");
                stringBuilder.AppendFormat("\"cookie\": \"{0}\",", this.https.cookie);
                stringBuilder.Append("\"data\": {");
                stringBuilder.Append("\"update\": {");
                stringBuilder.AppendFormat("\"address\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"room\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"account\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"datein\": \"{0}\",", dateIn.ToString("yyyyMMdd"));
                stringBuilder.AppendFormat("\"dateout\": \"{0}\",", dateIn.AddMonths(1).ToString("yyyyMMdd"));
                stringBuilder.AppendFormat("\"cos\": \"{0}\"", grade);
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(stringBuilder.ToString()), "潮流请求");
                string sContent = this.https.RequestS(this.https.url, "POST", stringBuilder.ToString(), "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(sContent) + "\r\n----------------------------------", "潮流请求");
                Result result = JsonConvert.DeserializeObject<Result>(sContent);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The source extension fills address and room, and the target fills d_address and d_room.
        /// </summary>
        public bool MOV(string oldExt, string newExt)
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.url)) {
                string pMSToken = this.https.PMSToken;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("{");
                stringBuilder.Append("\"request\": {");
                stringBuilder.Append("\"action\": \"pmsapi\",");
                stringBuilder.AppendFormat("\"token\": \"{0}\",", pMSToken);
                stringBuilder.Append("\"format\": \"json\",");
                stringBuilder.AppendFormat("\"cookie\": \"{0}\",", this.https.cookie);
                stringBuilder.Append("\"data\": {");
                stringBuilder.Append("\"mov\": {");
                stringBuilder.AppendFormat("\"address\": \"{0}\",", oldExt);
                stringBuilder.AppendFormat("\"room\": \"{0}\",", oldExt);
                stringBuilder.AppendFormat("\"d_address\": \"{0}\",", newExt);
                stringBuilder.AppendFormat("\"d_room\": \"{0}\"", newExt);
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(stringBuilder.ToString()), "潮流请求");
                string sContent = this.https.RequestS(this.https.url, "POST", stringBuilder.ToString(), "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(sContent) + "\r\n----------------------------------", "潮流请求");
                Result result = JsonConvert.DeserializeObject<Result>(sContent);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike the other pmsapi bodies, this one carries no "format" field; the DND argument is
        /// sent unchanged as the status value.
        /// </summary>
        public bool DND(string ext, string DND)
        {
            if (this.https != null && !string.IsNullOrEmpty(this.https.cookie) && !string.IsNullOrEmpty(this.https.url)) {
                string pMSToken = this.https.PMSToken;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("{");
                stringBuilder.Append("\"request\": {");
                stringBuilder.Append("\"action\": \"pmsapi\",");
                stringBuilder.AppendFormat("\"token\": \"{0}\",", pMSToken);
                stringBuilder.AppendFormat("\"cookie\": \"{0}\",", this.https.cookie);
                stringBuilder.Append("\"data\": {");
                stringBuilder.Append("\"dnd\": {");
                stringBuilder.AppendFormat("\"address\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"room\": \"{0}\",", ext);
                stringBuilder.AppendFormat("\"status\": \"{0}\"", DND);
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                stringBuilder.Append("}");
                CommMethod.LogWriteFunc("API", "请求：" + HideSecrets(stringBuilder.ToString()), "潮流请求");
                string sContent = this.https.RequestS(this.https.url, "POST", stringBuilder.ToString(), "json");
                CommMethod.LogWriteFunc("API", "返回：" + HideSecrets(sContent) + "\r\n----------------------------------", "潮流请求");
                Result result = JsonConvert.DeserializeObject<Result>(sContent);
                if (result != null && result.status == "0") {
                    return true;
                }
            }

            return false;
        }
    }
}
