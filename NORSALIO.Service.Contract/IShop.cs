/*
 * Declares shop management operations: authenticating a shop login, adding and deleting shops,
 * counting shops, and renaming a shop's display name.
 */
using System.ServiceModel;

namespace NORSALIO.Service.Contract
{
    [ServiceContract]
    public interface IShop
    {
        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        bool Authenticate(string loginName, string shopIdentity, int shopType);

        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        NORSALIO_E_SHOP AddEshop(NORSALIO_E_SHOP eshopModel);

        /// <summary>
        /// Identifies the shop by its login name and integer type, not by its ID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        bool DeleteShop(string shop_username, int E_SHOP_TYPE);

        [OperationContract]
        [FaultContract(typeof(ExceptionMsg))]
        int AccountShopNum();

        [OperationContract]
        int GetHasBindedShopCount();

        /// <summary>
        /// Takes a long shopId, whereas NORSALIO_E_SHOP.E_SHOP_ID is an int.
        /// </summary>
        [OperationContract]
        bool ChangeDisplayName(long shopId,string displayName);
    }
}
