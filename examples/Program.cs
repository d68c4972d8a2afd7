/*
 * Runs the libraries end to end in one process. It hosts LoginService over HTTP on a free loopback
 * port, registers the account, and signs in with the right password and with a wrong one. Then it
 * plays the host: it fills JSON.GTA.AppContext, recreates the SQLite database when ShouldReCreated
 * asks for it, and backs it up and lists the backups. Last, it stores a keyword ranking through
 * WidgetDal and prints the shop's rankings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using JSON.GTA.DBProviders;
using JSON.GTA.Entity;
using JSON.GTA.Infrastructure;
using JSON.GTA.Widget.Ranking;
using NORSALIO.Service.Contract;
using NORSALIO.Service.Stub;

namespace Example
{
    // The caller's part for the libraries and the host's part for the plug-ins.
    // Usage: Example.exe <account> <password> <keyword>; a restore restarts it with -RestartSoftNoConfirm <message>.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // LocalDBProvider.Restore starts the program with this flag and its message as further
            // arguments; they are joined with spaces and printed, and nothing else runs.
            if (args.Length > 0 && args[0] == "-RestartSoftNoConfirm")
            {
                Console.WriteLine(string.Join(" ", args, 1, args.Length - 1));
                return 0;
            }
            if (args.Length < 3)
            {
                Console.WriteLine("Usage: Example.exe <account> <password> <keyword>");
                return 1;
            }
            // The value draledex_encode returns serves as the password both for Regist and for
            // UserLogin, so the right sign-in matches.
            string account = args[0], password = (string)new DraleDex().draledex_encode(args[1]);
            Console.WriteLine("Password hash: " + password);

            // Port 0 makes the system pick a free port; the listener stops at once so that the
            // service host can bind that same port.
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
                // The appended "?" makes the password differ, so the service answers a new
                // User_Info with UserNameOrPsError.
                Console.WriteLine("Sign-in with a wrong password: " + login.UserLogin(account, password + "?").serverLoginState);
            }

            // The host's part: its own location, one associated shop, and the local database plug-in.
            JSON.GTA.AppContext.ExecFile = typeof(Program).Assembly.Location;
            // Every LocalDBProvider path derives from ExecPath, so it is set before the provider
            // is used.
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

            // The keyword ranking kept in the main database.
            IWidgetDal widgetDal = new WidgetDal(provider.GetMainDB()[0]);
            var keyWord = new KeyWord { KeyWordName = args[2] };
            widgetDal.AddKeyword(new StoreKeyWord(shop, keyWord));
            widgetDal.AddRankingData(new StoreKeyWord(shop, keyWord)
            {
                LastTime = DateTime.Now,
                ProductList = new List<KeyWordProduct>
                {
                    new KeyWordProduct { ProductTitle = args[2] + " A", ProductUrl = "http://shop.example/a", ProductID = 1, KeywordsOrder = 1 },
                    new KeyWordProduct { ProductTitle = args[2] + " B", ProductUrl = "http://shop.example/b", ProductID = 2, KeywordsOrder = 2 }
                }
            });
            foreach (StoreKeyWord ranking in widgetDal.GetRankingByShop(shop))
            {
                Console.WriteLine("Ranking of \"" + ranking.KeyWord.KeyWordName + "\" on " + ranking.LastTime + ": " + ranking.ProductCount + " products");
                foreach (KeyWordProduct product in ranking.ProductList)
                {
                    Console.WriteLine("  " + product.KeywordsOrder + ". " + product.ProductTitle + " " + product.ProductUrl);
                }
            }
            return 0;
        }
    }
}
