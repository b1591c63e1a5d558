/*
 * Two plain data holders: a status string and a nested result that carries a conference number.
 */
namespace BillCommon
{
    // 会议返回数据
    public class Conference_Result
    {
        public Result result { get; set; }
        public string status { get; set;}
    }
    public class Result
    {
        public string conference_number { get; set; }
    }
}
