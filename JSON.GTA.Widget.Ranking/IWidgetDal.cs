/*
 * Declares the data access for keyword rankings; Program builds WidgetDal on the main database's
 * connection string and calls AddKeyword, AddRankingData and GetRankingByShop, in that order.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Entity;

namespace JSON.GTA.Widget.Ranking
{
    /// <summary>Per shop, the keywords it tracks and the search rankings recorded for them.</summary>
    public interface IWidgetDal
    {
        bool IsExistsKeyWord(string keyWord);

        StoreKeyWord GetRankingByShopAndKey(StoreKeyWord storeKeyWord);

        KeyWord GetkeyEntityByKeyWord(string keyword);

        KeyWord GetkeyEntityByID(int keywordID);

        List<Int64> GetKeyRelationUser(int keywordID);

        bool AddRankingData(StoreKeyWord ranking);

        bool AddKeyword(StoreKeyWord storeKey);

        List<StoreKeyWord> GetRankingByShop(ONLINE_SHOP shop);

        void DeleteKeyword(StoreKeyWord storeKeyword);

        List<StoreKeyWord> GetShopRankingByKeyword(string keyword);
    }
}
