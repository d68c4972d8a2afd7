/*
 * Declares a one-way-shaped operation that sends a map of integer keys to long counts and returns
 * nothing but a possible ExceptionMsg fault.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace NORSALIO.Service.Contract
{
    [ServiceContract]
    public interface IRecord
    {
        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        void CaptureRecord(Dictionary<int,long> counts);
    }
}
