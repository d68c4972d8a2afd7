using System.Collections.Generic;

namespace JSON.GTA.Entity
{
    public class ONLINE_SHOP
    {
        public long SHOP_ID { get; set; }

        public Dictionary<long, SHOP_DBS> DBS { get; set; }
    }

    public class SHOP_DBS
    {
        /// <summary>The shop's database file, relative to the program's folder.</summary>
        public string DB_PATH { get; set; }
    }

    public class ShopList : List<ONLINE_SHOP>
    {
        /// <summary>The shop with that SHOP_ID, or null.</summary>
        public ONLINE_SHOP Contain(long shopId)
        {
            return Find(shop => shop.SHOP_ID == shopId);
        }
    }
}
