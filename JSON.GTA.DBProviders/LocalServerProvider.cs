/*
 * Points the program at a SQL Server database. Config asks through SelectDBServerWay whether to
 * connect or create; for Create it first runs Downloader.CreateDownloader. It then builds a
 * connection string for GTADB and stores it, encrypted, in the executable's configuration under
 * IntranetDB. Backup, restore and recreation are not supported here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using JSON.GTA.Entity;
using JSON.GTA.Infrastructure;

namespace JSON.GTA.DBProviders
{
    public class LocalServerProvider:IDBProvider
    {
        public const string DatabaseName = "GTADB";

        public string Key
        {
            get
            {
                return "IntranetDB";
            }
        }
        

        public Dictionary<int, string> Config()
        {
            SelectDBServerWay.DBServerWay dbWay= SelectDBServerWay.ShowWindow();
            string conn = string.Empty;
            #region
            // Every early way out returns null, which IDBProvider treats as cancelled: a cancelled
            // or unknown choice, an empty connection string, or CreateDownloader answering false.
            if (dbWay == SelectDBServerWay.DBServerWay.Connection)
            {
                conn = ConnectDBServer.CreateConnectionString(DatabaseName);
                
                if (string.IsNullOrEmpty(conn))
                {
                    return null;
                }
            }
            else if (dbWay == SelectDBServerWay.DBServerWay.Create)
            {
                if (Downloader.CreateDownloader())
                {
                    conn = ConnectDBServer.CreateConnectionString(DatabaseName);
                    if (string.IsNullOrEmpty(conn))
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null; 
            }

            System.Configuration.Configuration configs = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            if (!string.IsNullOrEmpty(conn))
            {
                // Adds the IntranetDB entry the first time and overwrites its string after that,
                // so the file keeps one entry for the key.
                if (configs.ConnectionStrings.ConnectionStrings[Key] == null)
                {
                    configs.ConnectionStrings.ConnectionStrings.Add(new System.Configuration.ConnectionStringSettings(Key,conn));
                }
                else
                {
                    configs.ConnectionStrings.ConnectionStrings[Key].ConnectionString = conn;
                }
                // ProtectSection saves the file; RefreshSection then makes ConfigurationManager
                // reread connectionStrings instead of its cached copy, so the new string is
                // visible in this process.
                DBProviderHelper.EnsureInstance().ProtectSection("connectionStrings", configs);
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            }
            else
            {
                return null; 
            }
            #endregion

            // Keys 0, 1 and 6 name the SQL Server DAL assemblies, where LocalDBProvider answers
            // only 0 and 1.
            Dictionary<int, string> dalProviderSettings = new Dictionary<int, string>();
            dalProviderSettings.Add(0, "JSON.GTA.SqlServerDAL.dll");
            dalProviderSettings.Add(1, "JSON.GTA.Ali.SqlServerDAL.dll");
            dalProviderSettings.Add(6, "JSON.GTA.Magento.SqlServerDAL.dll");
            return dalProviderSettings;
        }

        public Dictionary<long, SHOP_DBS> EnsureShopDBS(ONLINE_SHOP shop)
        {
            return null;
        }

        public string DisplayName
        {
            get { return lang.LocalServer; }
        }


        /// <summary>
        /// Builds a new dictionary on each call, with fixed strings under keys 0 and 2; there is no
        /// key 1, so indexing it throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> GetMainDB()
        {
            Dictionary<int, string> mainDBS = new Dictionary<int, string>();
            mainDBS.Add(0, @"Server=.\sqlinstance1;Database=ali;Trusted_Connection=True;");
            
            mainDBS.Add(2, "Data Source=E:\\GTA_OLD\\Build\\Debug\\Data\\User.db;Version=3;Password=PASSWORD_PLACEHOLDER;");
            return mainDBS;
        }


        public bool Backup()
        {
            return false;
        }

        public bool Restore(string backupName)
        {
            return false;
        }

        public IList<string> GetBackups()
        {
            return null;
        }


        /// <summary>
        /// Because IsSupportBackup is false, the other backup methods here do nothing and answer
        /// false, and GetBackups answers null.
        /// </summary>
        public bool IsSupportBackup()
        {
            return false;
        }

        public bool ShouldReCreated()
        {
            return false;
        }


        public bool DeleteBackup(string backupName)
        {
            return false;
        }


        public bool Recreated()
        {
            return false;
        }
    }
}
