/*
 * Holds the request and reply shapes for the platform's shop-mapping calls. MappingShop describes
 * one shop link for upload and delete, and MappedSearch is the query filter. The other classes are
 * the deserialised content of each reply; dpJsonResult splits the uploaded shops into succeeded
 * and failed lists, and each entry carries a status and a message.
 */
using System.Collections.Generic;

namespace PrivaTro
{
    /// <summary>
    /// 门店映射 (uploadShopMapping, delShopMapping)
    /// </summary>
    public class MappingShop
    {
        public int dpShopId { get; set; }
        public int vendorShopId { get; set; }
        public string shopName { get; set; }
        public string shopAddress { get; set; }
        /// <summary>
        /// This is the only long id here; the shop ids are int.
        /// </summary>
        public long shopAccountId { get; set; }
        public string phone { get; set; }
    }

    /// <summary>
    /// content of uploadShopMapping
    /// </summary>
    public class dpJsonResult
    {
        public List<uploadedShop> successfullyUploadedShops { get; set; }
        public List<uploadedShop> failedUploadedShops { get; set; }
    }

    public class uploadedShop
    {
        public int dpShopId { get; set; }
        public int vendorShopId { get; set; }
        public int status { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// 门店映射查询 (queryShopMapping)
    /// </summary>
    public class MappedSearch
    {
        public bool isTotalQuery { get; set; }
        public int[] dpShopIdList { get; set; }
        /// <summary>
        /// Vendor shop ids are strings in this filter, while MappingShop and the reply entries hold
        /// them as int.
        /// </summary>
        public string[] vendorShopIdList { get; set; }
    }

    /// <summary>
    /// content of queryShopMapping
    /// </summary>
    public class MappedSearchReturn
    {
        public List<shopMappingInfo> shopMappingInfo { get; set; }
    }

    public class shopMappingInfo
    {
        public int dpShopId { get; set; }
        public int vendorShopId { get; set; }
        public string shopName { get; set; }
        public string shopAddress { get; set; }
        public int status { get; set; }
    }

    /// <summary>
    /// content of delShopMapping
    /// </summary>
    public class m_delShopMapping
    {
        public int resultCode { get; set; }
    }
}
