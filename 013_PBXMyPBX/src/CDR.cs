/*
 * Carries one pushed call record as a flat set of string properties, one per JSON field, with no
 * parsing or checks of its own, so times, durations and status all stay as text.
 */
namespace PBXMyPBX
{
    /// <summary>
    /// S型号推送的一条JSON话单（NewCdr）
    /// </summary>
    public class CDR
    {
        public string action { get; set; }
        public string callid { get; set; }
        public string timestart { get; set; }
        public string callfrom { get; set; }
        public string callto { get; set; }
        public string callduraction { get; set; }
        public string talkduraction { get; set; }
        public string srctrunkname { get; set; }
        public string dstrunkname { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string pincode { get; set; }
    }
}
