using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using NORSALIO.Service.Contract;
using NORSALIO.Service.Stub;

namespace Example
{
    // The caller's part for the libraries and the host's part for the plug-ins.
    // Usage: Example.exe <account> <password>
    internal static class Program
    {
        private static int Main(string[] args)
        {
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
            return 0;
        }
    }
}
