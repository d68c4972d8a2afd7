/*
 * Lists login outcomes carried in User_Info.serverLoginState as explicit integer values.
 */
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public enum ServerLoginSate
    {
        [EnumMember]
        Fail = 1,
        [EnumMember]
        UserNameOrPsError = 2, //用户名或密码有误
        [EnumMember]
        Expired = 3,
        [EnumMember]
        Locking = 4,
        /// <summary>
        /// Success is 11, not 5, so code must compare by name or exact value rather than treat the
        /// members as a contiguous range.
        /// </summary>
        [EnumMember]
        Success = 11
    }
}
