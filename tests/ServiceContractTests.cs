/*
 * Checks the NORSALIO service contracts as WCF loads them, a LoginService hosted in-process over
 * BasicHttpBinding on a free loopback port, the round trip of the data contracts through
 * DataContractSerializer, and the Expired rule of the shop models. Each WCF test opens its own
 * host through HostLogin and closes it by disposing, so accounts registered in one test never
 * reach another.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using NORSALIO.Service.Contract;
using NORSALIO.Service.Stub;
using Xunit;

namespace Security.Tests
{
    public class ServiceContractTests
    {
        [Fact]
        public void EachContractLoadsIntoWcfWithItsAsyncPairsJoined()
        {
            foreach (Type contract in new[] { typeof(ILogin), typeof(IAccount), typeof(IShop), typeof(IModule), typeof(IRecord), typeof(IFTHError) })
            {
                ContractDescription description = ContractDescription.GetContract(contract);
                // WCF joins a sync method and its Begin/End pair into one operation, so non-End
                // methods equal operations plus those with a BeginMethod: UserLogin and
                // BeginUserLogin are 2 methods, one operation with a BeginMethod, 1 + 1.
                Assert.Equal(contract.GetMethods().Count(m => !m.Name.StartsWith("End")), description.Operations.Count + description.Operations.Count(o => o.BeginMethod != null));
            }
            OperationDescription login = ContractDescription.GetContract(typeof(ILogin)).Operations.Find("UserLogin");
            Assert.Equal("UserLogin", login.SyncMethod.Name);
            Assert.Equal("BeginUserLogin", login.BeginMethod.Name);
            Assert.Equal("EndUserLogin", login.EndMethod.Name);
            Assert.Equal("EndLog", ContractDescription.GetContract(typeof(IFTHError)).Operations.Find("Log").EndMethod.Name);
        }

        private static ServiceHost HostLogin(out ILogin client)
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // service host can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/Login";
            listener.Stop();
            // Hosting one LoginService instance sends every call of a test to the same object, so
            // an account registered by one call is seen by the next.
            var host = new ServiceHost(new LoginService());
            host.AddServiceEndpoint(typeof(ILogin), new BasicHttpBinding(), address);
            host.Open();
            // The client uses the same binding and address; the caller owns the returned host and
            // must dispose it to close the service.
            client = new ChannelFactory<ILogin>(new BasicHttpBinding(), address).CreateChannel();
            return host;
        }

        [Fact]
        public void ClientRegistersAndSignsInOverWcf()
        {
            ILogin client;
            using (HostLogin(out client))
            {
                // A name exists only after Regist; login succeeds only with the matching password,
                // and a wrong password and an unknown name give the same UserNameOrPsError state.
                Assert.False(client.ExistAccount("alice"));
                client.Regist(new User_Info { USER_NAME = "alice", USER_PASSWORD = "secret", USER_EMAIL = "a@example.org" });
                Assert.True(client.ExistAccount("alice"));

                User_Info signedIn = client.UserLogin("alice", "secret");
                Assert.Equal(ServerLoginSate.Success, signedIn.serverLoginState);
                Assert.Equal("a@example.org", signedIn.USER_EMAIL);
                Assert.Equal(ServerLoginSate.UserNameOrPsError, client.UserLogin("alice", "wrong").serverLoginState);
                Assert.Equal(ServerLoginSate.UserNameOrPsError, client.UserLogin("bob", "secret").serverLoginState);
            }
        }

        [Fact]
        public void SecondRegistOfOneNameAnswersTheDeclaredFault()
        {
            ILogin client;
            using (HostLogin(out client))
            {
                client.Regist(new User_Info { USER_NAME = "alice", USER_PASSWORD = "one" });
                // A duplicate name is refused with the typed fault whose detail names the user,
                // and the first password stays valid.
                var fault = Assert.Throws<FaultException<ExceptionMsg>>(() => client.Regist(new User_Info { USER_NAME = "alice", USER_PASSWORD = "two" }));
                Assert.Contains("alice", fault.Detail.Message);
                Assert.Equal(ServerLoginSate.Success, client.UserLogin("alice", "one").serverLoginState);
            }
        }

        private static T RoundTrip<T>(T value)
        {
            // Writing and reading back through one serializer shows which members are data
            // members: any member left out of the contract comes back with its default.
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void DataContractsRoundTrip()
        {
            var end = new DateTime(2030, 1, 2);
            // ShopModels is filled by a collection initializer, so User_Info must create that list
            // itself; the shop's EndDate must come back as an equal DateTime.
            User_Info user = RoundTrip(new User_Info { USER_NAME = "alice", serverLoginState = ServerLoginSate.Locking, ShopModels = { new NORSALIO_E_SHOP { E_SHOP_ID = 7, LOGON_NAME = "shop", EndDate = end } } });
            Assert.Equal("alice", user.USER_NAME);
            Assert.Equal(ServerLoginSate.Locking, user.serverLoginState);
            Assert.Equal(7, user.ShopModels.Single().E_SHOP_ID);
            Assert.Equal(end, user.ShopModels[0].EndDate);

            var key = Guid.NewGuid();
            NorsalioUserModule module = RoundTrip(new NorsalioUserModule { MStatus = ModuleStatus.Tried, TryCount = 2, Module = new NorsalioModule { ModuleKey = key, ModuleName = "Ranking", Price = 9.5m } });
            Assert.Equal(ModuleStatus.Tried, module.MStatus);
            Assert.Equal(2, module.TryCount);
            Assert.Equal(key, module.Module.ModuleKey);
            Assert.Equal(9.5m, module.Module.Price);

            Exception thrown;
            try { throw new InvalidOperationException("broken"); }
            catch (Exception ex) { thrown = ex; }
            // The exception is thrown and caught first so that it carries a stack trace naming
            // this test method, which the error info keeps along with the message as title.
            NORSALIOErrorInfo error = RoundTrip(new NORSALIOErrorInfo("alice", thrown));
            Assert.Equal("alice", error.username);
            Assert.Equal("broken", error.title);
            Assert.Equal(thrown.Source, error.source);
            Assert.Contains("DataContractsRoundTrip", error.stacktrace);
        }

        [Fact]
        public void ShopExpiresOnceItsEndDateHasPassed()
        {
            // A default EndDate counts as not expired while a day past does expire, and both shop
            // model types follow the same rule.
            Assert.True(new NORSALIO_E_SHOP { EndDate = DateTime.Now.AddDays(-1) }.Expired);
            Assert.False(new NORSALIO_E_SHOP { EndDate = DateTime.Now.AddMonths(1) }.Expired);
            Assert.False(new NORSALIO_E_SHOP().Expired);
            Assert.True(new NORSALIO_E_SHOP_USERModel { EndDate = DateTime.Now.AddDays(-1) }.Expired);
            Assert.False(new NORSALIO_E_SHOP_USERModel { EndDate = DateTime.Now.AddMonths(1) }.Expired);
            Assert.False(new NORSALIO_E_SHOP_USERModel().Expired);
        }
    }
}
