/*
 * Plain data holder pairing one vendor shop id with an array of serial numbers.
 */
namespace PrivaTro
{
    /// <summary>
    /// 团购普通验券接口
    /// </summary>
    public class simpleconsume
    {
        public int                vendorShopId         { get; set; }  
        public string[]           serialNumbers        { get; set; }
    }
}
