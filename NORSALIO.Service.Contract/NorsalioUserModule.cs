/*
 * Pairs a user's status on a module with an int expiry value, a trial count and the full
 * NorsalioModule. This data contract is returned by IModule.GetUserModule. A single static Free
 * instance stands for modules with Free status. UserId and ModuleId are not DataMembers and stay 0
 * after deserialization.
 */
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public class NorsalioUserModule
    {
        /// <summary>
        /// One shared object for every caller of Free, so changing its properties changes what all
        /// later callers see.
        /// </summary>
        private static NorsalioUserModule free = new NorsalioUserModule { MStatus = ModuleStatus.Free };

        /// <summary>
        /// Defaults to 0, which is not a named ModuleStatus member, until MStatus is set.
        /// </summary>
        private ModuleStatus _mStatus;

        [DataMember]
        public ModuleStatus MStatus
        {
            get { return _mStatus; }
            set { _mStatus = value; }
        }

        public static NorsalioUserModule Free
        {
            get { return free; }
        }

       

        private int _userId;

        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private int _moduleId;

        public int ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        /// <summary>
        /// Stored as an int, not a DateTime, so its unit is fixed by the code that fills it.
        /// </summary>
        private int _expiresDate;
         [DataMember]
        public int ExpiresDate
        {
            get { return _expiresDate; }
            set { _expiresDate = value; }
        }

       
        private int _tryCount;
        [DataMember]
        public int TryCount
        {
            get { return _tryCount; }
            set { _tryCount = value; }
        }

        /// <summary>
        /// Can be null when no module is attached; MStatus is the only thing Free sets.
        /// </summary>
        private NorsalioModule _fthmodule;
        [DataMember]
        public NorsalioModule Module
        {
            get { return _fthmodule; }
            set { _fthmodule = value; }
        }
    }
}
