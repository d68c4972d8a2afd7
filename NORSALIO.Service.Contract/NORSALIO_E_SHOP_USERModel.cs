/*
 * Links one shop to one user, with a login flag and an optional end date. It has no DataContract
 * attribute, so WCF does not use it as a data contract. Expired uses the same rule as
 * NORSALIO_E_SHOP.
 */
using System;

namespace NORSALIO.Service.Contract
{
    /// <summary>
    /// 实体Model
    /// </summary>
    public class NORSALIO_E_SHOP_USERModel
    {
        public NORSALIO_E_SHOP_USERModel()
        {
        }
        #region
        private int _e_shop_id;
        private int _user_id;
        private bool _shop_islogin;
        public bool Shop_IsLogin
        {
            get { return _shop_islogin; }
            set { _shop_islogin = value; }
        }
        public int E_SHOP_ID
        {
            get { return _e_shop_id; }
            set { _e_shop_id = value; }
        }
        public int USER_ID
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        #endregion

        #region
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Null EndDate means false, otherwise true only when the current local time is strictly
        /// after EndDate.
        /// </summary>
        public bool Expired
        {
            get
            {
                if (EndDate.HasValue)
                {
                    return DateTime.Now.CompareTo(this.EndDate) > 0;
                }
                return false;
            }
        }
        #endregion
    }
}
