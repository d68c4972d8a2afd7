/*
 * Describes one e-shop account as a WCF data contract. It holds the shop's ID, login name and
 * password, nullable type, connection string, login flag, shop login ID and optional end date.
 * IAccount.GetUserShops and IShop.AddEshop return it, and User_Info.ShopModels holds a list of it.
 * Expired is computed locally from EndDate and is not transmitted.
 */
using System;
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    /// <summary>
    /// 实体Model
    /// </summary>
    //数据合约
    [DataContract]
    public class NORSALIO_E_SHOP
    {
        #region 成员变量
        private int _e_shop_id;

        [DataMember]
        public int E_SHOP_ID
        {
            get { return _e_shop_id; }
            set { _e_shop_id = value; }
        }

        private string _logon_name;

        [DataMember]
        public string LOGON_NAME
        {
            get { return _logon_name; }
            set { _logon_name = value; }
        }

        private string _logon_password;

        /// <summary>
        /// LOGON_PASSWORD and CONNECTION_STRING are DataMembers, so they travel in every message
        /// that carries this object.
        /// </summary>
        [DataMember]
        public string LOGON_PASSWORD
        {
            get { return _logon_password; }
            set { _logon_password = value; }
        }

        /// <summary>
        /// Nullable, so a shop may arrive with no type. IShop operations take the type as a plain
        /// int.
        /// </summary>
        private int? _e_shop_type;

        [DataMember]
        public int? E_SHOP_TYPE
        {
            get { return _e_shop_type; }
            set { _e_shop_type = value; }
        }

        private string _connection_string;

        [DataMember]
        public string CONNECTION_STRING
        {
            get { return _connection_string; }
            set { _connection_string = value; }
        }

        private bool _e_shop_islogin;

        [DataMember]
        public bool E_SHOP_ISLOGIN
        {
            get { return _e_shop_islogin; }
            set { _e_shop_islogin = value; }
        }
        #endregion


        private string shopLoginId;

        [DataMember]
        public string ShopLoginId
        {
            get { return shopLoginId; }
            set { shopLoginId = value; }
        }

        /// <summary>
        /// A null EndDate means no end date, and Expired then reports false.
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Has no DataMember, so each side recomputes it from EndDate against its own clock.
        /// </summary>
        public bool Expired
        {
            get
            {
                if (EndDate.HasValue)
                {
                    // Compares local time with EndDate and returns true only once now is strictly
                    // later. For EndDate 12:00:00, now 12:00:01 gives true, and an exact 12:00:00
                    // gives false.
                    return DateTime.Now.CompareTo(this.EndDate) > 0;
                }
                return false;
            }
        }
    }
}
