/*
 * Declares the WCF account operations: changing the password, listing shops, reading user info,
 * and binding an external identity to an account.
 */
using System.ServiceModel;
using System.Collections.Generic;

namespace NORSALIO.Service.Contract
{
    [ServiceContract]
    public interface IAccount
    {
        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        bool ChangePassWord(string oldPassword,string newPassword);

        /// <summary>
        /// This operation and GetUserInfo take no parameters, so the user they refer to is not
        /// carried in the operation's own arguments.
        /// </summary>
        [OperationContract]
        List<NORSALIO_E_SHOP> GetUserShops();

        [OperationContract]
        User_Info GetUserInfo();

        /// <summary>
        /// Declares an ExceptionMsg fault, so a failure can reach the client as a typed fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        User_Info EnsureBindAccount(string openId, string userType, string accessToken);
    }
}
