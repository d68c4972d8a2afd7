/*
 * Declares the login and registration contract. It covers password login in synchronous and
 * Begin/End forms, lookup and binding of accounts tied to an external openId and access token,
 * registration, and account existence checks. UserLogin, Regist and CanBind declare ExceptionMsg
 * faults. GetBindAccount and ExistAccount declare none.
 */
using System;
using System.ServiceModel;

namespace NORSALIO.Service.Contract
{
    [ServiceContract]
    public interface ILogin
    {
        [FaultContract(typeof(ExceptionMsg))]
        [OperationContract]
        User_Info UserLogin(string account, string password);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginUserLogin(string account, string password, AsyncCallback callBack, object state);

        /// <summary>
        /// Completes BeginUserLogin and carries no OperationContract, because the AsyncPattern pair
        /// together forms one asynchronous operation.
        /// </summary>
        User_Info EndUserLogin(IAsyncResult result);

        [OperationContract]
        User_Info GetBindAccount(string openId, string userType, string accessToken);

        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        User_Info Regist(User_Info uInfo);

        [OperationContract]
        bool ExistAccount(string userName);

        /// <summary>
        /// Takes the same userType string that GetBindAccount and IAccount.EnsureBindAccount take.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        bool CanBind(string userName, string passWord, string userType);
    }
}
