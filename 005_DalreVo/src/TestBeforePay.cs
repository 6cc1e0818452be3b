/*
 * Carries a request time and a response time as plain strings.
 */
namespace DalreVo
{
    public class TestBeforePay
    {
        public string req_time { get; set; }
        public string rsp_time { get; set; }
    }
}
