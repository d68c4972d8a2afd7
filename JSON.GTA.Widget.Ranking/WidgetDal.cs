/*
 * Stores keyword-ranking data in SQLite and reads it back: shops track keywords, and each ranking
 * snapshot records how many products a shop had under a keyword, with one row per product. Writes
 * run in that order: AddKeyword makes sure the keyword exists and is linked to the shop in
 * STORE_K_RELATION, then AddRankingData adds a snapshot and points the relation row at it. The
 * read methods join the relation, ranking and keyword tables on the relation's K_RANKING_ID, so
 * they show the snapshot the relation points to. Products are not loaded with the ranking; each
 * returned StoreKeyWord gets a handler that fetches them when its RequireProductList event is
 * raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JSON.GTA.Ali.SQLiteDAL;
using JSON.GTA.Entity;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using HtmlAgilityPack;

namespace JSON.GTA.Widget.Ranking
{
    public class WidgetDal : IWidgetDal
    {
        /// <summary>
        /// Every query and transaction in this class opens its own connection from this string; no
        /// connection is kept between calls.
        /// </summary>
        public string DBConnectionStr { get; private set; }

        public WidgetDal(string connectionStr)
        {
            this.DBConnectionStr = connectionStr;
        }

        #region public
        /// <summary>
        /// Counts store_keywords rows whose text equals the argument; any count above zero gives
        /// true. A null keyword is searched as the empty string.
        /// </summary>
        public bool IsExistsKeyWord(string   keyWord)
        {
            try
            {
                string sql = "select count(1)  from store_keywords where INPUT_KEYWORDS=@INPUT_KEYWORDS";
                object obj = SqliteHelper.ExecuteScalar(this.DBConnectionStr, CommandType.Text, sql, new SQLiteParameter[] { new SQLiteParameter("@INPUT_KEYWORDS", keyWord ?? String.Empty) });
                int count = Convert.ToInt32(obj);

                if (count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch 
            {
                
                throw;
            }
           

        }

        /// <summary>
        /// Looks up the single relation row for this keyword id and shop id and returns it as a
        /// StoreKeyWord, or null when there is none. Because of the left joins, a relation with no
        /// ranking yet still comes back, with an empty K_RANKING_ID and so RankingID left at zero.
        /// </summary>
        public StoreKeyWord GetRankingByShopAndKey(StoreKeyWord storeKeyWord)
        {
            string sql = string.Format(@"SELECT b.[K_RANKING_ID],a.[KEYWORDS_ID],a.[SHOP_ID],c.[INPUT_KEYWORDS],b.PRODUCT_COUNT,b.RANKING_DATE from STORE_K_RELATION a
 left join STORE_KEYWORDS_RANKING b  on a.K_RANKING_ID=b.K_RANKING_ID left join store_keywords c 
 on a.[keywords_id]=c.[keywords_id]   where a.[KEYWORDS_ID]={0}  and a.SHOP_ID={1}", storeKeyWord.KeyWord.KeyWordId, storeKeyWord.Shop.SHOP_ID);

            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql);
            DataTable dtRanking = ds.Tables[0];
            if (dtRanking != null && dtRanking.Rows.Count > 0)
            {
                return GetRankingEntity(dtRanking.Rows[0],storeKeyWord.Shop);
            }
            
            return null;
        }

        /// <summary>
        /// Exact match on INPUT_KEYWORDS; only the first row is used. If KEYWORDS_ID is blank,
        /// KeyWordId keeps its default value while the name is still filled in.
        /// </summary>
        public KeyWord GetkeyEntityByKeyWord(string keyword)
        {
            string sql = "select *  from store_keywords where INPUT_KEYWORDS=@INPUT_KEYWORDS";
            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql, new SQLiteParameter[] { new SQLiteParameter("@INPUT_KEYWORDS", keyword ?? String.Empty) });

            DataTable dt = ds.Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                KeyWord entity = new KeyWord();

                if (dt.Rows[0]["KEYWORDS_ID"] != null && dt.Rows[0]["KEYWORDS_ID"].ToString() != "")
                    entity.KeyWordId = Convert.ToInt32(dt.Rows[0]["KEYWORDS_ID"].ToString());
                entity.KeyWordName = dt.Rows[0]["INPUT_KEYWORDS"].ToString();

                return entity;
            }

            return null;
        }

        /// <summary>
        /// Same mapping as GetkeyEntityByKeyWord but looked up by id; null when no row matches.
        /// </summary>
        public KeyWord GetkeyEntityByID(int keywordID)
        {
            string sql = "select *  from store_keywords where KEYWORDS_ID='" + keywordID + "'";
            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql);

            DataTable dt = ds.Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                KeyWord entity = new KeyWord();

                if (dt.Rows[0]["KEYWORDS_ID"] != null && dt.Rows[0]["KEYWORDS_ID"].ToString() != "")
                    entity.KeyWordId = Convert.ToInt32(dt.Rows[0]["KEYWORDS_ID"].ToString());
                entity.KeyWordName = dt.Rows[0]["INPUT_KEYWORDS"].ToString();

                return entity;
            }

            return null;
        }
        /// <summary>
        /// Returns the SHOP_ID of every relation row for the keyword. Gives null when there are no
        /// rows at all, but an empty list when rows exist and all their SHOP_ID values are blank,
        /// so callers must handle both.
        /// </summary>
        public List<Int64> GetKeyRelationUser(int keywordID)
        {

            string sql = string.Format("SELECT * FROM store_k_relation where KEYWORDS_ID='{0}'", keywordID);
            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql);

            DataTable dt = ds.Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                List<Int64> list = new List<Int64>();

                foreach (DataRow dr in dt.Rows)
                {
                    if (dr != null && dr["SHOP_ID"].ToString() != "")
                    {
                        list.Add(Convert.ToInt64(dr["SHOP_ID"].ToString()));
                    }
                }

                return list;
            }

            return null;
        }

        /// <summary>
        /// Writes one ranking snapshot on a single connection with a transaction open: the ranking
        /// row, then the relation row, then one STORE_PRODUCTS row per product. Any exception rolls
        /// back and is rethrown; the connection is closed in every case. Returns true only after
        /// commit.
        /// </summary>
        public bool AddRankingData(StoreKeyWord ranking)
        {
            SQLiteConnection connection = new SQLiteConnection(DBConnectionStr);
            connection.Open();
            SQLiteTransaction transaction = connection.BeginTransaction();

            try
            {
                StringBuilder str = new StringBuilder();
                str.Append("insert into STORE_KEYWORDS_RANKING(");
                str.Append("SHOP_ID,PRODUCT_COUNT,KEYWORDS_ID,RANKING_DATE");
                str.Append(") values (");
                str.Append("@SHOP_ID,@PRODUCT_COUNT,@KEYWORDS_ID,@RANKING_DATE");
                str.Append(") ");
                // The generated ranking id is read back in the same command text so it can be used
                // as the foreign key for the relation and product rows below.
                str.Append(";select last_insert_rowid() from store_keywords");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@SHOP_ID", DbType.Int32,8),
					new SQLiteParameter("@PRODUCT_COUNT", DbType.Int32,4),
					new SQLiteParameter("@KEYWORDS_ID", DbType.Int32,8),
					new SQLiteParameter("@RANKING_DATE", DbType.DateTime)};
                parameters[0].Value = ranking.Shop.SHOP_ID;
                // PRODUCT_COUNT is the size of ProductList, or 0 when the list is null; for
                // example, three products store 3.
                parameters[1].Value = ranking.ProductList != null ? ranking.ProductList.Count : 0;
                parameters[2].Value = ranking.KeyWord.KeyWordId;
                parameters[3].Value = ranking.LastTime;

                object   obj = SqliteHelper.ExecuteScalar(connection, CommandType.Text, str.ToString(), parameters);
                var rankingID = Convert.ToInt32(obj);

                // Writes the new ranking id into the relation row; the read methods join on this
                // column, so after this step they show the new snapshot.
                string keyRelation = string.Format("replace into STORE_K_RELATION (KEYWORDS_ID,SHOP_ID,K_RANKING_ID) values({0},{1},{2})",
                                                   ranking.KeyWord.KeyWordId, ranking.Shop.SHOP_ID, rankingID);
                SqliteHelper.ExecuteNonQuery(connection, CommandType.Text, keyRelation);

                // A null ProductList is treated as empty, so a snapshot with no products still
                // commits.
                foreach (var product in ranking.ProductList ?? Enumerable.Empty<KeyWordProduct>())
                {
                    StringBuilder productSql = new StringBuilder();
                    productSql.Append("insert into STORE_PRODUCTS(");
                    productSql.Append("K_RANKING_ID,PRODUCT_TITLE,PRODUCT_URL,PRODUCT_ID,KEYWORDS_ORDER");
                    productSql.Append(") values (");
                    productSql.Append("@K_RANKING_ID,@PRODUCT_TITLE,@PRODUCT_URL,@PRODUCT_ID,@KEYWORDS_ORDER");
                    productSql.Append(") ");

                    SQLiteParameter[] productParameters ={
                                         new SQLiteParameter("@K_RANKING_ID",DbType.Int32,8),
                                         new SQLiteParameter("@PRODUCT_TITLE",DbType.String,500),
                                         new SQLiteParameter("@PRODUCT_URL",DbType.String),
                                         new SQLiteParameter("@PRODUCT_ID",DbType.Int32,8),
                                         new SQLiteParameter("@KEYWORDS_ORDER",DbType.Int32,4)
                  };

                    productParameters[0].Value = rankingID;
                    productParameters[1].Value = product.ProductTitle;
                    productParameters[2].Value = product.ProductUrl;
                    productParameters[3].Value = product.ProductID;
                    productParameters[4].Value = product.KeywordsOrder;

                     SqliteHelper.ExecuteScalar(connection, CommandType.Text, productSql.ToString(), productParameters);
                }

                transaction.Commit();
                return true;
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                connection.Close();
            }
        }
        

        /// <summary>
        /// 检索当前关键词是否存在，如果不存在则新建，并建立与店铺的关系
        /// </summary>
        public bool AddKeyword(StoreKeyWord storeKey)
        {
            return this.JudgeRelation(storeKey);
        }

        #region private

        /// <summary>
        /// Maps one joined row to a StoreKeyWord for the given shop. If KEYWORDS_ID is blank, a
        /// bare KeyWord with default values is used. Blank RANKING_DATE or PRODUCT_COUNT leave
        /// those properties at their defaults.
        /// </summary>
        private StoreKeyWord GetRankingEntity(DataRow dr,ONLINE_SHOP shop)
        {
             

            if (dr != null)
            {
                 
                KeyWord entity = new KeyWord();

                if (dr["KEYWORDS_ID"].ToString() != "")
                {
                    entity = new KeyWord() { KeyWordId = int.Parse(dr["KEYWORDS_ID"].ToString()), KeyWordName = dr["INPUT_KEYWORDS"].ToString() };
                }

                StoreKeyWord ranking = new StoreKeyWord(shop,entity);
                if (dr["K_RANKING_ID"].ToString() != "")
                {
                    ranking.RankingID = Convert.ToInt32(dr["K_RANKING_ID"].ToString());
                }
                
                // Product rows are fetched only when the event fires, and only for a nonzero
                // RankingID, so a relation with no snapshot never queries STORE_PRODUCTS.
                ranking.RequireProductList += (e, o) =>
                                                  {
                                                      if (o.RankingID != 0)
                                                      {
                                                          o.ListProduct = GetProductByRankingID(o.RankingID);
                                                      }
                                                  };
               
                if (dr["RANKING_DATE"].ToString() != "")
                {
                    ranking.LastTime = DateTime.Parse(dr["RANKING_DATE"].ToString());
                }
                if (dr["PRODUCT_COUNT"].ToString() != "")
                {
                    ranking.ProductCount = int.Parse(dr["PRODUCT_COUNT"].ToString());
                }
               
                return ranking;
            }

            return null;
        }

        /// <summary>
        /// Loads every product row of one snapshot; null rather than an empty list when there are
        /// none.
        /// </summary>
        private List<KeyWordProduct> GetProductByRankingID(int rankingID)
        {
            string sql = string.Format("select * from  STORE_PRODUCTS where k_ranking_id={0}", rankingID);

            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql);

            DataTable dt = ds.Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                List<KeyWordProduct> list = new List<KeyWordProduct>();

                foreach (DataRow dr in dt.Rows)
                {

                    list.Add(GetKeyWordProductEntity(dr));
                }
                  
                return list;
            }

            return null;
        }

        /// <summary>
        /// Numeric columns that are blank leave the entity's defaults in place; title and URL are
        /// copied as text.
        /// </summary>
        private KeyWordProduct GetKeyWordProductEntity(DataRow dr)
        {
            KeyWordProduct entity = new KeyWordProduct();

            if (dr != null)
            {
                if (dr["K_RANKING_ID"].ToString() != "")
                {
                    entity.RankingID = int.Parse(dr["K_RANKING_ID"].ToString());
                }

                entity.ProductTitle = dr["PRODUCT_TITLE"].ToString();
                entity.ProductUrl = dr["PRODUCT_URL"].ToString();
                if (dr["PRODUCT_ID"].ToString() != "")
                {
                    entity.ProductID = int.Parse(dr["PRODUCT_ID"].ToString());
                }

                if (dr["KEYWORDS_ORDER"].ToString() != "")
                {
                    entity.KeywordsOrder = int.Parse(dr["KEYWORDS_ORDER"].ToString());
                }

                return entity;
            }

            return null;
        }

        /// <summary>
        /// Makes sure the keyword exists and is linked to the shop, and writes the keyword's id
        /// back onto storeKeyword.KeyWord so later calls such as AddRankingData can use it. Returns
        /// true or throws; a null KeyWord throws before any database access.
        /// </summary>
        private bool JudgeRelation(StoreKeyWord storeKeyword)
        {

            if (storeKeyword.KeyWord == null)
            {
                throw new Exception("keyword is null");
            }

            KeyWord keyWord = null;

            try
            {
                keyWord = this.GetkeyEntityByKeyWord(storeKeyword.KeyWord.KeyWordName);

                // New keyword: the keyword row and its relation row are written on one connection
                // with a transaction open, so a failure rolls back and is rethrown.
                if (keyWord == null)
                {
                    SQLiteConnection connection = new SQLiteConnection(DBConnectionStr);
                    connection.Open();
                    SQLiteTransaction transaction = connection.BeginTransaction();

                    try
                    {
                        string strkey = "insert into store_keywords (INPUT_KEYWORDS) values(@INPUT_KEYWORDS);select last_insert_rowid() from store_keywords";
                        object obj = SqliteHelper.ExecuteScalar(connection, CommandType.Text, strkey, new SQLiteParameter[] { new SQLiteParameter("@INPUT_KEYWORDS", storeKeyword.KeyWord.KeyWordName ?? String.Empty) });
                        // The id comes from the row inserted just before, in the same command
                        // text.
                        storeKeyword.KeyWord.KeyWordId = Convert.ToInt32(obj); //获取最后插入的值 为关键词创建一个id

                        // The relation is created without K_RANKING_ID; it is set later, when
                        // AddRankingData writes a snapshot.
                        string strRelation = "REPLACE into STORE_K_RELATION (SHOP_ID,KEYWORDS_ID) values (" + storeKeyword.Shop.SHOP_ID + "," + Convert.ToInt32(obj) + ")";
                        SqliteHelper.ExecuteScalar(connection, CommandType.Text, strRelation);

                        transaction.Commit();

                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                    finally
                    {
                        connection.Close();
                    }
                    
                }
                else
                {
                    // Existing keyword: only the relation is checked. These statements use the
                    // connection-string overloads and run outside any transaction.
                    storeKeyword.KeyWord.KeyWordId = keyWord.KeyWordId; //创建关系前先要获取关键词Id

                    //检索当前用户是否已经加入此关键词，没有则加入
                    string sql = string.Format(@"select count(1) from STORE_K_RELATION where keywords_id={0} and shop_id={1}",keyWord.KeyWordId,storeKeyword.Shop.SHOP_ID);
                    object obj = SqliteHelper.ExecuteScalar(DBConnectionStr, CommandType.Text, sql);
                    int count = Convert.ToInt32(obj);
                    // The count check keeps a shop that already tracks the keyword from getting a
                    // second relation row.
                    if (count == 0)
                    {
                        string strRelation = "REPLACE into STORE_K_RELATION (SHOP_ID,KEYWORDS_ID) values (" + storeKeyword.Shop.SHOP_ID + "," +
                                             keyWord.KeyWordId + ")";
                        SqliteHelper.ExecuteScalar(DBConnectionStr, CommandType.Text, strRelation);
                    }
                   
 

                }

                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns one StoreKeyWord for each relation row of the shop, each with the same shop
        /// object attached; null rather than an empty list when the shop tracks no keywords.
        /// </summary>
        public List<StoreKeyWord> GetRankingByShop(ONLINE_SHOP shop)
        {
            List<StoreKeyWord> list = new List<StoreKeyWord>();
            
            string sql = string.Format(@"SELECT  b.[K_RANKING_ID],a.[KEYWORDS_ID],a.[SHOP_ID],c.[INPUT_KEYWORDS],b.PRODUCT_COUNT,b.RANKING_DATE from STORE_K_RELATION a left join STORE_KEYWORDS_RANKING b  on a.K_RANKING_ID=b.K_RANKING_ID left join store_keywords c  on a.[keywords_id]=c.[keywords_id]   where a.[shop_id]={0}", shop.SHOP_ID);

            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql);
            DataTable dt = ds.Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {

                    list.Add(GetRankingEntity(dr,shop));
                }
                return list;
            }

            return null;
        }

        /// <summary>
        /// Deletes a shop's keyword along with its relation row, its ranking rows and their
        /// products. The ranking ids are read first because the product rows are found only through
        /// them, and the ranking rows are deleted in the same batch.
        /// </summary>
        public void DeleteKeyword(StoreKeyWord storeKeyword)
        {
            string rankingIds = ""; //查询出关键词下对应的所有的排名
            string sql = string.Format(@"SELECT  * FROM STORE_KEYWORDS_RANKING WHERE SHOP_ID={0} AND KEYWORDS_ID={1}",storeKeyword.Shop.SHOP_ID,storeKeyword.KeyWord.KeyWordId);
            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql);
            DataTable dt = ds.Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {

                foreach (DataRow dataRow in dt.Rows)
                {
                    if (dataRow["K_RANKING_ID"].ToString() != "")
                    {
                        // Builds a comma-separated id list; for ranking rows 5 and 9 the loop
                        // gives "5,9," and the trim below leaves "5,9".
                        rankingIds += dataRow["K_RANKING_ID"].ToString() + ",";

                    }
                }
                rankingIds = rankingIds.TrimEnd(',');
            }

            
            {
                StringBuilder s = new StringBuilder();
                // All three deletes are sent as one command text on one connection with a
                // transaction open; on failure they roll back and the exception is rethrown.
                s.AppendFormat(@"delete from  STORE_K_RELATION where KEYWORDS_ID={0} and SHOP_ID={1};",storeKeyword.KeyWord.KeyWordId,storeKeyword.Shop.SHOP_ID);
                s.AppendFormat(@"delete from  STORE_KEYWORDS_RANKING where KEYWORDS_ID={0} and SHOP_ID={1};", storeKeyword.KeyWord.KeyWordId, storeKeyword.Shop.SHOP_ID);
                s.AppendFormat(@"delete  from STORE_PRODUCTS where K_RANKING_ID in ({0});",rankingIds);
                SQLiteConnection   connection = new SQLiteConnection(DBConnectionStr);
                connection.Open();

                SQLiteTransaction transaction = connection.BeginTransaction();
            
                try
                {
                SqliteHelper.ExecuteNonQuery(connection, CommandType.Text, s.ToString());

                transaction.Commit();

              
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                connection.Close();
            }
            }

        }

        /// <summary>
        /// Returns the ranking of every shop linked to the keyword. Gives null when the keyword is
        /// unknown, when no shop is linked to it, or when the final query returns no rows.
        /// </summary>
        public List<StoreKeyWord> GetShopRankingByKeyword(string keyword)
        {
          
            KeyWord wordEntity = GetkeyEntityByKeyWord(keyword);
            if (wordEntity == null)
            {
                return null;
            }
            var listID = GetKeyRelationUser(wordEntity.KeyWordId);
            // Shop ids are joined for the IN list, for example [3, 7] gives "3,7"; a null list and
            // an empty list both give "", which returns null below.
            string shopIds = listID == null ? "" : string.Join(",", listID.Select(s => s.ToString()));

            if (shopIds == "")
            {
                return null;
            }

            List<StoreKeyWord> list = new List<StoreKeyWord>();

            string sql = string.Format(@"SELECT b.[K_RANKING_ID],a.[KEYWORDS_ID],a.[SHOP_ID],c.[INPUT_KEYWORDS],b.PRODUCT_COUNT,b.RANKING_DATE from STORE_K_RELATION a left join STORE_KEYWORDS_RANKING b  on a.K_RANKING_ID=b.K_RANKING_ID left join store_keywords c  on a.[keywords_id]=c.[keywords_id]   where a.[shop_id] in({0}) and a.[KEYWORDS_ID]=@KEYWORDS_ID", shopIds);

            DataSet ds = SqliteHelper.ExecuteDataSet(this.DBConnectionStr, CommandType.Text, sql, new SQLiteParameter[] { new SQLiteParameter("@KEYWORDS_ID", wordEntity.KeyWordId) });
            DataTable dt = ds.Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows with a blank SHOP_ID are skipped, so the list can be shorter than the
                    // row count.
                    if (dr["SHOP_ID"] != null && dr["SHOP_ID"].ToString() != "")
                    {
                        // The shop object attached to each entry comes from
                        // AppContext.AssociatedShops, not from the database row.
                        ONLINE_SHOP lineShop = AppContext.AssociatedShops.Contain(Convert.ToInt32(dr["SHOP_ID"]));
                        list.Add(GetRankingEntity(dr, lineShop));
                    }
                }
               
                return list;
            }

            return null;
        }
    }

}
