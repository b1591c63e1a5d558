/*
 * Holds one JSON call-record payload: a type string plus a data list.
 */
using System.Collections.Generic;

namespace PBXDSCOM
{
    public class CDR
    {
        public string type { get; set; }
        public List<Data> data { get; set; }
    }
}
