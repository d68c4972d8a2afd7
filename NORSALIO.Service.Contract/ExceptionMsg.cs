/*
 * Wraps one error message as a WCF data contract that the service contracts declare as their fault
 * detail.
 */
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public class ExceptionMsg
    {
        public ExceptionMsg(string message)
        {
            this.Message = message;
        }

        [DataMember]
        public string Message { get; set; }
    }
}
