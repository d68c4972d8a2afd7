/*
 * Lists a user's standing on a module as an integer-valued data contract enum.
 */
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public enum ModuleStatus
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 that an unset field holds is not a named
        /// member.
        /// </summary>
        [EnumMember]
        Expired = 1,

        [EnumMember]
        Buyed = 2,

        [EnumMember]
        Tried = 3,

        [EnumMember]
        Free = 4,
    }
}
