/*
 * Plain data holder pairing one vendorShopId with an array of serialNumbers.
 */
namespace PrivaTro
{
    public class simplequerydealinfor
    {
        public simplequerydealinfor()
        {
        }

        public int vendorShopId { get; set; }

        public string[] serialNumbers { get; set; }
    }
}
