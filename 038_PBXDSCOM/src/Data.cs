/*
 * Plain data holder for one call in the HWD model's JSON bill. The lower-case property names
 * mirror the JSON keys one to one.
 */
namespace PBXDSCOM
{
    /// <summary>
    /// HWD型号JSON话单中的一通呼叫
    /// </summary>
    public class Data
    {
        public string calldate { get; set; }
        public string clid { get; set; }
        public string src { get; set; }
        public string dnid { get; set; }
        public string dst { get; set; }
        public string dcontext { get; set; }
        public string channel { get; set; }
        public string dstchannel { get; set; }
        public string lastapp { get; set; }
        public string lastdata { get; set; }
        public string start { get; set; }
        public string answer { get; set; }
        public string end { get; set; }
        /// <summary>
        /// Times and durations are held as strings, so callers must parse them and handle empty or
        /// malformed values.
        /// </summary>
        public string duration { get; set; }
        public string billsec { get; set; }
        public string disposition { get; set; }
        public string uniqueid { get; set; }
        public string linkedid { get; set; }
        public string billingid { get; set; }
        public string recording { get; set; }
        public string direction { get; set; }
        public string hangupsource { get; set; }
    }
}
