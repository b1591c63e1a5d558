/*
 * Sends one HTTP request with a UTF-8 string body and returns the reply as UTF-8 text, and holds
 * the session values that RequestMethod fills in after login. Before each request, RequestS
 * rewrites process-wide ServicePointManager settings: the certificate callback, Expect100Continue
 * and a protocol picked from STls. Those settings therefore also apply to other requests in the
 * same process.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace GrandstreamInterface
{
    public class Https
    {
        /// <summary>
        /// Session cookie from login; RequestMethod puts it in request bodies, not in an HTTP
        /// header.
        /// </summary>
        private string _cookie;

        /// <summary>
        /// Set by Login and sent as the "token" field of pmsapi requests.
        /// </summary>
        private string _pmsToken;

        private string _url;

        /// <summary>
        /// Only "Ssl3", "Tls", "Tls11" and "Tls12" change the protocol; any other value, including
        /// null, leaves the current setting in place.
        /// </summary>
        private string sTls;

        public string cookie {
            get {
                return this._cookie;
            }
            set {
                this._cookie = value;
            }
        }

        public string STls {
            get {
                return this.sTls;
            }
            set {
                this.sTls = value;
            }
        }

        public string PMSToken {
            get {
                return this._pmsToken;
            }
            set {
                this._pmsToken = value;
            }
        }

        public string url {
            get {
                return this._url;
            }
            set {
                this._url = value;
            }
        }

        /// <summary>
        /// Method matching ignores case, and unknown methods fall back to POST; a contentType of
        /// "json" yields "application/json;charset=utf-8". Errors, including HTTP error statuses
        /// raised by WebClient, are rethrown to the caller.
        /// </summary>
        public string RequestS(string sUrl, string sMethod, string sContent, string contentType)
        {
            try {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Https.CheckValidationResult);
                ServicePointManager.Expect100Continue = true;
                if (this.STls == "Ssl3")
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
                }
                else if (this.STls == "Tls")
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
                }
                else if (this.STls == "Tls11")
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11;
                }
                else if (this.STls == "Tls12")
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }

                using (WebClient webClient = new WebClient())
                {
                    System.Uri uri = new System.Uri(sUrl);
                    // The body is encoded even for GET, where the bytes go unused, so a null
                    // sContent throws here for every method.
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sContent);
                    webClient.Headers.Add("Content-Type", "application/" + contentType + ";charset=utf-8");
                    webClient.Headers.Add("Keep-Alive", "true");
                    byte[] responseBytes;
                    switch (sMethod.ToUpper()) {
                        case "GET":
                            responseBytes = webClient.DownloadData(uri);
                            break;
                        case "POST":
                            responseBytes = webClient.UploadData(uri, "POST", bytes);
                            break;
                        case "PUT":
                            responseBytes = webClient.UploadData(uri, "PUT", bytes);
                            break;
                        case "DELETE":
                            responseBytes = webClient.UploadData(uri, "DELETE", bytes);
                            break;
                        default:
                            responseBytes = webClient.UploadData(uri, "POST", bytes);
                            break;
                    }

                    return System.Text.Encoding.UTF8.GetString(responseBytes);
                }
            }
            catch(System.Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when no SSL policy errors were reported, so any other
        /// certificate makes the request throw.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
