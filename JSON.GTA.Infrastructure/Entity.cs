using System;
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

namespace JSON.GTA.Entity
{
    public class KeyWord
    {
        public int KeyWordId { get; set; }

        public string KeyWordName { get; set; }
    }

    public class KeyWordProduct
    {
        public int RankingID { get; set; }

        public string ProductTitle { get; set; }

        public string ProductUrl { get; set; }

        public int ProductID { get; set; }

        public int KeywordsOrder { get; set; }
    }

    /// <summary>A keyword that a shop tracks, with its latest ranking.</summary>
    public class StoreKeyWord
    {
        private List<KeyWordProduct> productList;

        public StoreKeyWord(ONLINE_SHOP shop, KeyWord keyWord)
        {
            Shop = shop;
            KeyWord = keyWord;
        }

        public ONLINE_SHOP Shop { get; private set; }

        public KeyWord KeyWord { get; private set; }

        public int RankingID { get; set; }

        public DateTime LastTime { get; set; }

        public int ProductCount { get; set; }

        /// <summary>Raised when ProductList is read before the list is loaded, so that the handler loads it.</summary>
        public event EventHandler<StoreKeyWord> RequireProductList;

        /// <summary>The ranking's products, loaded on first read.</summary>
        public List<KeyWordProduct> ProductList
        {
            get
            {
                EventHandler<StoreKeyWord> require = RequireProductList;
                if (productList == null && require != null)
                {
                    require(this, this);
                }
                return productList;
            }
            set { productList = value; }
        }

        /// <summary>The same list as ProductList, without loading it.</summary>
        public List<KeyWordProduct> ListProduct
        {
            get { return productList; }
            set { productList = value; }
        }
    }
}
