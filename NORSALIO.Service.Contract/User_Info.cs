/*
 * Carries one user's account data and login result as a WCF data contract. It holds identity,
 * contact and role strings, logon counters, expiry and stop-day counts, a start time, a shop count
 * and the list of shops. It is returned by login, registration, binding and IAccount.GetUserInfo.
 * Regist also takes it as input. ShopNum is stored apart from ShopModels and is not computed from
 * the list's Count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public class User_Info
    {
        private int _user_id;
        private string _user_name;
        private string _user_email;
        private string _user_password;
        private string _user_phone;
        private string _user_desc;
        private int? _logon_count;
        private DateTime? _last_logon_time;
        private int? _is_used;
        private string _own_roles;
        private string _own_auths;
        private string _qq;
        private string _address;
        /// <summary>
        /// Starts at 0 rather than null for objects built in code. Deserialization skips field
        /// initializers, so an omitted value arrives as null.
        /// </summary>
        private int? _expireddays = 0;
        private DateTime? _starttime;
        private List<NORSALIO_E_SHOP> _shopModels;
        private int? _stopdays;
        private int? _shopnum;

        [DataMember]
        public int? ShopNum
        {
            get { return _shopnum; }
            set { _shopnum = value; }
        }

        /// <summary>
        /// Objects built in code start as Fail until a login sets the state. A deserialized object
        /// with the member missing holds 0, which is not a named member.
        /// </summary>
        private ServerLoginSate _serverLoginState = ServerLoginSate.Fail;
        [DataMember]
        public ServerLoginSate serverLoginState
        {
            get { return _serverLoginState; }
            set { _serverLoginState = value; }
        }

        [DataMember]
        public int? StopDays
        {
            get { return _stopdays; }
            set { _stopdays = value; }
        }

        [DataMember]
        public List<NORSALIO_E_SHOP> ShopModels
        {
            // Creates an empty list on first read, so callers never get null here. Assigning null
            // just makes the next read create a new empty list.
            get 
            {
                if (_shopModels == null) { _shopModels = new List<NORSALIO_E_SHOP>(); }
                return _shopModels; 
            }
            set { _shopModels = value; }
        }
        [DataMember]
        public int USER_ID
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [DataMember]
        public string USER_NAME
        {
            get { return _user_name; }
            set { _user_name = value; }
        }

        [DataMember]
        public string USER_EMAIL
        {
            get { return _user_email; }
            set { _user_email = value; }
        }

        /// <summary>
        /// Serialized like every other DataMember here, so it is sent whenever this object crosses
        /// the wire.
        /// </summary>
        [DataMember]
        public string USER_PASSWORD
        {
            get { return _user_password; }
            set { _user_password = value; }
        }

        [DataMember]
        public string USER_PHONE
        {
            get { return _user_phone; }
            set { _user_phone = value; }
        }

        [DataMember]
        public string USER_DESC
        {
            get { return _user_desc; }
            set { _user_desc = value; }
        }

        [DataMember]
        public int? LOGON_COUNT
        {
            get { return _logon_count; }
            set { _logon_count = value; }
        }

        [DataMember]
        public DateTime? LAST_LOGON_TIME
        {
            get { return _last_logon_time; }
            set { _last_logon_time = value; }
        }

        [DataMember]
        public int? IS_USED
        {
            get { return _is_used; }
            set { _is_used = value; }
        }

        [DataMember]
        public string OWN_ROLES
        {
            get { return _own_roles; }
            set { _own_roles = value; }
        }

        [DataMember]
        public string OWN_AUTHS
        {
            get { return _own_auths; }
            set { _own_auths = value; }
        }

        [DataMember]
        public string QQ
        {
            get { return _qq; }
            set { _qq = value; }
        }

        [DataMember]
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        [DataMember]
        public int? expireddays
        {
            get { return _expireddays; }
            set { _expireddays = value; }
        }
        [DataMember]
        public DateTime? Starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

    }
}
