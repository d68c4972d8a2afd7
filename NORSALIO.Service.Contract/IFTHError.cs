/*
 * Declares an error-logging contract that offers both a synchronous Log and an asynchronous
 * Begin/End pair for the same error record.
 */
using System;
using System.ServiceModel;

namespace NORSALIO.Service.Contract
{
    [ServiceContract]
    public interface IFTHError
    {
        [OperationContract]
        bool Log(NORSALIOErrorInfo error);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginLog(NORSALIOErrorInfo error,AsyncCallback callBack,object state);

        /// <summary>
        /// Has no OperationContract of its own; under AsyncPattern, WCF pairs it with BeginLog.
        /// </summary>
        bool EndLog(IAsyncResult result);
    }
}
