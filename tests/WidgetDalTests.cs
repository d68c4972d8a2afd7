/*
 * Runs WidgetDal on a private copy of the template User.db, with two shops registered in
 * AppContext so rankings can be joined back to shop objects. Track adds a keyword for a shop and
 * Record stores a ranking of product titles at a given time; the tests then read keywords, shop
 * links and latest rankings back, and check that deleting a keyword for one shop leaves the other
 * shop's rows. Each test gets a new database file, removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JSON.GTA.Ali.SQLiteDAL;
using JSON.GTA.Entity;
using JSON.GTA.Widget.Ranking;
using Xunit;
using AppContext = JSON.GTA.AppContext;

namespace Security.Tests
{
    /// <summary>Runs WidgetDal on a database made from the template DB/User.db.</summary>
    public class WidgetDalTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test's database file apart.
        /// </summary>
        private readonly string database = Path.Combine(Path.GetTempPath(), "WidgetDalTests-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly ONLINE_SHOP first = new ONLINE_SHOP { SHOP_ID = 1 };
        private readonly ONLINE_SHOP second = new ONLINE_SHOP { SHOP_ID = 2 };
        private readonly IWidgetDal dal;

        public WidgetDalTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "User.db"), database);
            dal = new WidgetDal("Data Source=" + database);
            // The DAL gives back these very shop instances, which is why the shop checks can use
            // Assert.Same.
            AppContext.AssociatedShops = new ShopList { first, second };
        }

        public void Dispose()
        {
            File.Delete(database);
        }

        private KeyWord Track(ONLINE_SHOP shop, string name)
        {
            var keyWord = new KeyWord { KeyWordName = name };
            // AddKeyword sets the keyword's KeyWordId, which the returned object then carries for
            // later calls.
            Assert.True(dal.AddKeyword(new StoreKeyWord(shop, keyWord)));
            return keyWord;
        }

        private void Record(ONLINE_SHOP shop, KeyWord keyWord, DateTime time, params string[] titles)
        {
            var ranking = new StoreKeyWord(shop, keyWord)
            {
                LastTime = time,
                ProductList = titles.Select((title, i) => new KeyWordProduct { ProductTitle = title, ProductUrl = "http://shop.test/" + title, ProductID = 100 + i, KeywordsOrder = i + 1 }).ToList()
            };
            Assert.True(dal.AddRankingData(ranking));
        }

        [Fact]
        public void TracksAKeywordOnceForEachShopThatAddsIt()
        {
            KeyWord keyWord = Track(first, "phone case");
            Assert.True(keyWord.KeyWordId > 0);
            Assert.True(dal.IsExistsKeyWord("phone case"));
            Assert.Equal(keyWord.KeyWordId, dal.GetkeyEntityByKeyWord("phone case").KeyWordId);
            Assert.Equal("phone case", dal.GetkeyEntityByID(keyWord.KeyWordId).KeyWordName);
            Assert.Equal(new List<long> { 1 }, dal.GetKeyRelationUser(keyWord.KeyWordId));

            // The same name for a second shop reuses the existing keyword ID, and adding it again
            // for the first shop still leaves one link per shop, giving shops 1 and 2.
            Assert.Equal(keyWord.KeyWordId, Track(second, "phone case").KeyWordId);
            Track(first, "phone case");
            Assert.Equal(new List<long> { 1, 2 }, dal.GetKeyRelationUser(keyWord.KeyWordId).OrderBy(id => id).ToList());
        }

        [Fact]
        public void UnknownKeywordIsFoundNowhere()
        {
            Track(first, "phone case");
            // Lookups that find nothing give null rather than empty lists.
            Assert.False(dal.IsExistsKeyWord("lamp"));
            Assert.Null(dal.GetkeyEntityByKeyWord("lamp"));
            Assert.Null(dal.GetkeyEntityByID(999));
            Assert.Null(dal.GetKeyRelationUser(999));
            Assert.Null(dal.GetShopRankingByKeyword("lamp"));
        }

        [Fact]
        public void RecordsARankingAndReadsBackTheLatestWithItsProducts()
        {
            KeyWord keyWord = Track(first, "phone case");
            Track(first, "charger");
            Record(first, keyWord, new DateTime(2026, 12, 17, 9, 0, 0), "old");
            var latest = new DateTime(2026, 12, 18, 10, 30, 0);
            Record(first, keyWord, latest, "red case", "blue case");

            // Only the later of the two rankings comes back, its two products in order and each
            // tied to that ranking's ID.
            StoreKeyWord ranking = dal.GetRankingByShopAndKey(new StoreKeyWord(first, keyWord));
            Assert.Equal(latest, ranking.LastTime);
            Assert.Equal(2, ranking.ProductCount);
            Assert.Equal("phone case", ranking.KeyWord.KeyWordName);
            Assert.Equal(new[] { "red case", "blue case" }, ranking.ProductList.Select(product => product.ProductTitle));
            Assert.Equal(ranking.RankingID, ranking.ProductList[1].RankingID);
            Assert.Equal(2, ranking.ProductList[1].KeywordsOrder);

            // By shop, every tracked keyword is listed; one with no ranking has a null ProductList
            // rather than an empty one.
            List<StoreKeyWord> rankings = dal.GetRankingByShop(first);
            Assert.Equal(new[] { "charger", "phone case" }, rankings.Select(r => r.KeyWord.KeyWordName).OrderBy(name => name));
            Assert.Null(rankings.Single(r => r.KeyWord.KeyWordName == "charger").ProductList);
            Assert.Equal(2, rankings.Single(r => r.KeyWord.KeyWordName == "phone case").ProductList.Count);
        }

        [Fact]
        public void ShopRankingsByKeywordHoldOnlyThatKeywordWithTheirAssociatedShops()
        {
            KeyWord keyWord = Track(first, "phone case");
            Track(second, "phone case");
            Record(first, keyWord, new DateTime(2026, 12, 18), "red case");
            Record(second, keyWord, new DateTime(2026, 12, 18), "green case", "blue case");
            Record(first, Track(first, "charger"), new DateTime(2026, 12, 18), "cable", "plug", "dock");

            // The first shop's charger ranking is left out; each of the two rankings carries its
            // own shop object, told apart here by product count.
            List<StoreKeyWord> rankings = dal.GetShopRankingByKeyword("phone case");
            Assert.Equal(new[] { "phone case", "phone case" }, rankings.Select(r => r.KeyWord.KeyWordName));
            Assert.Same(first, rankings.Single(r => r.ProductCount == 1).Shop);
            Assert.Same(second, rankings.Single(r => r.ProductCount == 2).Shop);
        }

        [Fact]
        public void DeleteKeywordRemovesOnlyThatShopsData()
        {
            KeyWord keyWord = Track(first, "phone case");
            Track(second, "phone case");
            KeyWord unranked = Track(first, "charger");
            Record(first, keyWord, new DateTime(2026, 12, 18), "red case");
            Record(second, keyWord, new DateTime(2026, 12, 18), "green case");

            // Deleting the unranked keyword too leaves the first shop with nothing, so
            // GetRankingByShop gives null.
            dal.DeleteKeyword(new StoreKeyWord(first, keyWord));
            dal.DeleteKeyword(new StoreKeyWord(first, unranked));

            Assert.Null(dal.GetRankingByShop(first));
            // The second shop keeps its link, ranking and product; the raw counts show one row
            // left in each table, so the first shop's product and ranking rows were deleted rather
            // than only unlinked.
            Assert.Equal(new List<long> { 2 }, dal.GetKeyRelationUser(keyWord.KeyWordId));
            Assert.Equal("green case", dal.GetRankingByShop(second).Single().ProductList.Single().ProductTitle);
            Assert.Equal(1L, SqliteHelper.ExecuteScalar("Data Source=" + database, CommandType.Text, "select count(*) from STORE_PRODUCTS"));
            Assert.Equal(1L, SqliteHelper.ExecuteScalar("Data Source=" + database, CommandType.Text, "select count(*) from STORE_KEYWORDS_RANKING"));
        }
    }
}
