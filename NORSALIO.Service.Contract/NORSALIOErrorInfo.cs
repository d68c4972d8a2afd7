/*
 * Holds one error report as a WCF data contract. The two-argument constructor fills title, source
 * and stacktrace from an Exception, plus the user name and time. The version, description and id
 * fields are left for callers to set. IFTHError.Log and BeginLog send these objects.
 */
using System;
using System.Runtime.Serialization;

namespace NORSALIO.Service.Contract
{
    [DataContract]
    public class NORSALIOErrorInfo
    {
        /// <summary>
        /// Creates an empty record. Only createtime gets a value, the current local time from its
        /// field initializer.
        /// </summary>
        public NORSALIOErrorInfo() { }

        /// <summary>
        /// Reads Message, Source and StackTrace straight off the exception, so a null exception
        /// throws NullReferenceException. Only the top exception is recorded, not InnerException.
        /// </summary>
        public NORSALIOErrorInfo(string userName, Exception exception)
        {
            this.username = userName;
            this.title = exception.Message;
            this.source = exception.Source;
            this.stacktrace = exception.StackTrace;
            // Stamps local time again, replacing the value the field initializer set moments
            // earlier.
            this.createtime = DateTime.Now;
        }

        private string _version;
        private string _description;
        private int _id;
        [DataMember]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        [DataMember]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        [DataMember]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _title;
        [DataMember]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _username;

        [DataMember]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _source;

        [DataMember]
        public string source
        {
            get { return _source; }
            set { _source = value; }
        }
        private string _stacktrace;

        [DataMember]
        public string stacktrace
        {
            get { return _stacktrace; }
            set { _stacktrace = value; }
        }
        /// <summary>
        /// Field initializers are not run when DataContractSerializer deserializes, so on the
        /// receiving side this holds whatever was sent, or null if omitted.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;

        [DataMember]
        public DateTime? createtime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
    }
}
