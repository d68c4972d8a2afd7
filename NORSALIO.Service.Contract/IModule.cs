/*
 * Declares module operations keyed by Guid: reading a user's module state, trial checks and
 * requests, trial counting, update checks and package lookup.
 */
using System;
using System.ServiceModel;

namespace NORSALIO.Service.Contract
{
    [ServiceContract]
    public interface IModule
    {
        [OperationContract]
        NorsalioUserModule GetUserModule(Guid moduleId);
        [OperationContract]
        bool CanTry(Guid moduleId);
        [OperationContract]
        bool ApplyForTry(Guid moduleId);

        /// <summary>
        /// ShouldUpdate and GetPackageUrl take identical arguments (module key, version string,
        /// local MD5), so a client can make both calls with the same values.
        /// </summary>
        [OperationContract]
        bool ShouldUpdate(Guid ModuleKey, string version, string localMD5);

        [OperationContract]
        String GetPackageUrl(Guid ModuleKey, string version, string localMD5);
        /// <summary>
        /// Returns an int rather than a bool, unlike the other trial operations.
        /// </summary>
        [OperationContract]
        int AddTryCount(Guid ModuleKey);
        [OperationContract]
        NorsalioModule GetModuleInfo(Guid moduleId);
    }
}
