/*
 * Plain data holder for two strings, Ext and Id, each stored unchecked in its own private field.
 */
using System.Collections.Concurrent;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TcpBaseURLClient
{
    public class SINAUsers
    {
        /// <summary>
        /// Both fields stay null until their property is set.
        /// </summary>
        private string _ext;
        public string Ext {
            get { return _ext; }
            set { _ext = value; }
        }
        private string _id;
        public string Id {
            get { return _id; }
            set { _id = value; }
        }
    }

}
