/*
 * Plain data holder linking an extension and an incoming caller to their uuid strings, plus a
 * conference number.
 */
namespace BillCommon
{
    // 号码与uuid
    public class NumUUID
    {
        public string extNumber { get; set; }    //UUID对应的分机
        public string uuid_ext { get; set; }  //分机的uuid
        public string callNumber { get; set; }    //UUID对应的呼入者
        public string uuid_call { get; set; } //呼入者的uuid
        public string conferenceNumber { get; set; } //会议的uuid --分配的头一个头一个分机
    }
    
}
