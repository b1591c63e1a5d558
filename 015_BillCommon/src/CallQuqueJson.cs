/*
 * Plain data holder pairing a name string with a number string.
 */
using System;
using Newtonsoft.Json;

namespace BillCommon
{
    public class CallQuqueJson
    {
        public String name { get; set; }
        public String number { get; set; }
    }
    
}
