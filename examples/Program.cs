using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using JSON.GTA.DBProviders;
using JSON.GTA.Entity;
using JSON.GTA.Infrastructure;
using NORSALIO.Service.Contract;
using NORSALIO.Service.Stub;

namespace Example
{
    // The caller's part for the libraries and the host's part for the plug-ins.
    // Usage: Example.exe <account> <password>; a restore restarts it with -RestartSoftNoConfirm <message>.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "-RestartSoftNoConfirm")
            {
                Console.WriteLine(string.Join(" ", args, 1, args.Length - 1));
                return 0;
            }
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe <account> <password>");
                return 1;
            }
            string account = args[0], password = (string)new DraleDex().draledex_encode(args[1]);
            Console.WriteLine("Password hash: " + password);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/Login";
            listener.Stop();
            using (var host = new ServiceHost(new LoginService()))
            {
                host.AddServiceEndpoint(typeof(ILogin), new BasicHttpBinding(), address);
                host.Open();
                ILogin login = new ChannelFactory<ILogin>(new BasicHttpBinding(), address).CreateChannel();
                login.Regist(new User_Info { USER_NAME = account, USER_PASSWORD = password });
                Console.WriteLine("Sign-in with the password: " + login.UserLogin(account, password).serverLoginState);
                Console.WriteLine("Sign-in with a wrong password: " + login.UserLogin(account, password + "?").serverLoginState);
            }

            // The host's part: its own location, one associated shop, and the local database plug-in.
            JSON.GTA.AppContext.ExecFile = typeof(Program).Assembly.Location;
            JSON.GTA.AppContext.ExecPath = Path.GetDirectoryName(JSON.GTA.AppContext.ExecFile);
            var shop = new ONLINE_SHOP { SHOP_ID = 1 };
            JSON.GTA.AppContext.AssociatedShops = new ShopList { shop };
            IDBProvider provider = new LocalDBProvider();
            if (provider.ShouldReCreated())
            {
                provider.Recreated();
            }
            Console.WriteLine("Main database: " + provider.GetMainDB()[0]);
            provider.Backup();
            Console.WriteLine("Backups: " + string.Join(", ", provider.GetBackups()));
            return 0;
        }
    }
}
