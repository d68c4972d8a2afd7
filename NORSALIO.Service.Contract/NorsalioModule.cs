/*
 * Describes one module as a WCF data contract: its name, URL, price, two text descriptions, key,
 * pictures, use and trial counts, package MD5 and version. IModule.GetModuleInfo returns it, and
 * NorsalioUserModule embeds it. ModuleId, IsView, Expired_Type and IsFree lack DataMember, so they
 * are not serialized and stay at their defaults (0 or false) on the receiving side. The Guid
 * ModuleKey is the identifier the IModule operations take.
 */
using System;
using System.Runtime.Serialization;
using NORSALIO.Service.Contract;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public class NorsalioModule
    {
        private int _moduleId;
        /// <summary>
        /// Not serialized, so only code on the same side as the creator sees a non-zero value.
        /// </summary>
        public int ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        private string _moduleUrl;
        [DataMember]
        public string ModuleUrl
        {
            get { return _moduleUrl; }
            set { _moduleUrl = value; }
        }

        private string _moduleName;
        [DataMember]
        public string ModuleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }

        private decimal _price;

        [DataMember]
        public decimal Price
        {
            get 
            {
                return _price; 
            }
            set { _price = value; }
        }

        /// <summary>
        /// ModuleDescription and ModuleDesc are separate fields; setting one does not change the
        /// other.
        /// </summary>
        private string _moduleDescription;
        [DataMember]
        public string ModuleDescription
        {
            get { return _moduleDescription; }
            set { _moduleDescription = value; }
        }

        private string _moduleDesc;
        [DataMember]
        public string ModuleDesc
        {
            get { return _moduleDesc; }
            set { _moduleDesc = value; }
        }

        /// <summary>
        /// Has the same Guid type as the key parameters of IModule, unlike the int ModuleId.
        /// </summary>
        private Guid _moduleKey;
        [DataMember]
        public Guid ModuleKey
        {
            get { return _moduleKey; }
            set { _moduleKey = value; }
        }

        private string _modulePic;
        [DataMember]
        public string ModulePic
        {
            get { return _modulePic; }
            set { _modulePic = value; }
        }

        private int _useNumber;

        [DataMember]
        public int UseNumber
        {
            get { return _useNumber; }
            set { _useNumber = value; }
        }

        /// <summary>
        /// An image object is serialized as a DataMember, unlike ModulePic, which is a string.
        /// </summary>
        private System.Drawing.Image _listpic;
        [DataMember]
        public System.Drawing.Image ListPic
        {
            get { return _listpic; }
            set { _listpic = value; }
        }

        /// <summary>
        /// Separate from NorsalioUserModule.TryCount; each object keeps its own count.
        /// </summary>
        private int _tryCount;
        [DataMember]
        public int TryCount
        {
            get { return _tryCount; }
            set { _tryCount = value; }
        }

        /// <summary>
        /// Md5 and InVersion are plain strings with no format checks here.
        /// </summary>
        private string _md5;
        [DataMember]
        public string Md5
        {
            get { return _md5; }
            set { _md5 = value; }
        }

        private string _inVersion;
        [DataMember]
        public string InVersion
        {
            get { return _inVersion; }
            set { _inVersion = value; }
        }


        private bool _isView;
        public bool IsView
        {
            get { return _isView; }
            set { _isView = value; }
        }

        #region
        /// <summary>
        /// Expired_Type and IsFree are auto-properties without DataMember, so clients receive false
        /// and 0 whatever the server sets.
        /// </summary>
        public int Expired_Type 
        {
            get;
            set;
        }

        public Boolean IsFree
        {
            get;
            set;
        }
        #endregion
    }
}
