// Stand-in for the sign-in server behind ILogin, which is not part of this project.
// It keeps accounts in memory for as long as the host runs; nothing is stored elsewhere.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using NORSALIO.Service.Contract;

namespace NORSALIO.Service.Stub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LoginService : ILogin
    {
        private readonly Dictionary<string, User_Info> accounts = new Dictionary<string, User_Info>();

        public User_Info UserLogin(string account, string password)
        {
            User_Info user;
            lock (accounts)
            {
                if (accounts.TryGetValue(account, out user) && user.USER_PASSWORD == password)
                {
                    user.serverLoginState = ServerLoginSate.Success;
                    return user;
                }
            }
            return new User_Info { USER_NAME = account, serverLoginState = ServerLoginSate.UserNameOrPsError };
        }

        public IAsyncResult BeginUserLogin(string account, string password, AsyncCallback callBack, object state)
        {
            Task<User_Info> task = Task.Factory.StartNew(s => UserLogin(account, password), state);
            if (callBack != null)
            {
                task.ContinueWith(t => callBack(t));
            }
            return task;
        }

        public User_Info EndUserLogin(IAsyncResult result)
        {
            return ((Task<User_Info>)result).Result;
        }

        public User_Info GetBindAccount(string openId, string userType, string accessToken)
        {
            return null;
        }

        public User_Info Regist(User_Info uInfo)
        {
            lock (accounts)
            {
                if (accounts.ContainsKey(uInfo.USER_NAME))
                {
                    throw new FaultException<ExceptionMsg>(new ExceptionMsg("The account " + uInfo.USER_NAME + " exists already."));
                }
                accounts.Add(uInfo.USER_NAME, uInfo);
            }
            return uInfo;
        }

        public bool ExistAccount(string userName)
        {
            lock (accounts)
            {
                return accounts.ContainsKey(userName);
            }
        }

        public bool CanBind(string userName, string passWord, string userType)
        {
            return false;
        }
    }
}
