/*
 * Keeps the program's data in SQLite files under its folder: the main Data/User.db and any shop
 * databases whose DB_PATH is relative to that folder. GetMainDB builds the main connection string
 * from the LocalDB configuration entry. ShouldReCreated and Recreated replace User.db with the
 * template in DB when its version record is missing or stale. Backup, GetBackups, Restore and
 * DeleteBackup manage zip archives in the Backup folder, and every path derives from
 * AppContext.ExecPath, so the host sets it before any call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Configuration;
using JSON.GTA.Entity;
using JSON.GTA.Infrastructure;
using System.Diagnostics;
using JSON.GTA.Utilities;

namespace JSON.GTA.DBProviders
{
    public class LocalDBProvider : IDBProvider
    {
        /// <summary>
        /// Filled by the first GetMainDB call and returned as the same dictionary afterwards, so a
        /// later change to ExecPath is not seen.
        /// </summary>
        private Dictionary<int, string> mainDBS = new Dictionary<int, string>();

        public Dictionary<int, string> Config()
        {
            Dictionary<int, string> dalProviderSettings = new Dictionary<int, string>();
            dalProviderSettings.Add(0, "JSON.GTA.DAL.dll");
            dalProviderSettings.Add(1, "JSON.GTA.Ali.SQLiteDAL.dll");
            return dalProviderSettings;
        }

        public Dictionary<long, SHOP_DBS> EnsureShopDBS(ONLINE_SHOP shop)
        {
            return null;
        }

        public Dictionary<int, string> GetMainDB()
        {
            if (mainDBS.Count <= 0)
            {
                // The configuration needs a connection string named LocalDB; without it the
                // indexer gives null and this line throws. Its {0} becomes the program folder, so
                // "Data Source={0}/Data/User.db" turns into a path under ExecPath.
                string conn = ConfigurationManager.ConnectionStrings[Key].ConnectionString;

                mainDBS.Add(0, string.Format(conn, AppContext.ExecPath));
                return mainDBS;
            }
            return mainDBS;
        }


        public bool Backup()
        {
            if (IsSupportBackup())
            {
                //生成备份文件夹
                string backuped = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                // The name is the time to the second, so two backups in one second share it, and
                // PackFiles then replaces the earlier archive.
                string backup = Path.Combine(BackupPath, backuped);
                Directory.CreateDirectory(backup);

                //备份User.db
                string mainDB = Path.Combine(AppContext.ExecPath, "Data", "User.db");
                // The temporary folder mirrors the layout under ExecPath, so archive entries are
                // relative to the program folder and Restore unpacks them back in place.
                string backupmainDB = Path.Combine(backup, "Data", "User.db");
                string shareDB = Path.GetDirectoryName(backupmainDB);
                Directory.CreateDirectory(shareDB);
                File.Copy(mainDB, backupmainDB, true);

                if (AppContext.AssociatedShops != null && AppContext.AssociatedShops.Count > 0)
                {
                    foreach (ONLINE_SHOP shop in AppContext.AssociatedShops)
                    {
                        if (shop.DBS != null && shop.DBS.Count > 0)
                        {
                            foreach (KeyValuePair<long, SHOP_DBS> dbs in shop.DBS)
                            {
                                //备份从数据库
                                if (!string.IsNullOrEmpty(dbs.Value.DB_PATH))
                                {
                                    string attachDB = Path.Combine(AppContext.ExecPath, dbs.Value.DB_PATH);

                                    if (File.Exists(attachDB))
                                    {
                                        // A shop file that is absent is skipped. For example,
                                        // DB_PATH Data/Shop1.db is copied to
                                        // <backup>/Data/Shop1.db and is restored to
                                        // ExecPath/Data/Shop1.db.
                                        string backupDB = Path.Combine(backup, dbs.Value.DB_PATH);
                                        string shareDBDirectory = Path.GetDirectoryName(backupDB);
                                        Directory.CreateDirectory(shareDBDirectory);

                                        File.Copy(attachDB, backupDB);
                                    }
                                }
                            }
                        }
                    }
                }

                //压缩备份文件夹
                string zipBackup=Path.Combine(BackupPath,backuped + ".bak");
                // Despite the .bak extension the archive is a zip file; GetBackups, Restore and
                // DeleteBackup all look for that extension.
                FileUtility.PackFiles(zipBackup,backup);

                //删除临时备份文件夹 
                Directory.Delete(backup, true);

                return true;
            }
            return false;
        }

        public string BackupPath
        {
            get
            {
                string backup = Path.Combine(AppContext.ExecPath, "Backup");
                if (!Directory.Exists(backup))
                {
                    Directory.CreateDirectory(backup);
                }
                return backup;
            }
        }

        public bool Restore(string backupName)
        {
            string backup = Path.Combine(BackupPath, backupName + ".bak");
            if (File.Exists(backup))
            {
                // Overwrites User.db and the shop files in place, then starts a new instance with
                // -RestartSoftNoConfirm and the message; this method does not end the current
                // process.
                FileUtility.UnpackFiles(backup, AppContext.ExecPath);
                Process.Start(AppContext.ExecFile, "-RestartSoftNoConfirm " + lang.RestoreRestart);
                return true;
            }
            return false;
        }

        public IList<string> GetBackups()
        {
            // Answers the names without .bak, which is the form Restore and DeleteBackup take.
            string[] backups = Directory.GetFiles(BackupPath, "*.bak");
            IList<string> backupNames = new List<string>();
            foreach (string backup in backups)
            {
                string name=Path.GetFileNameWithoutExtension(backup);
                backupNames.Add(name);
            }
            return backupNames;
        }


        public bool IsSupportBackup()
        {
            return true;
        }

        public bool ShouldReCreated()
        {
            //判断数据库是否失效
            string existsUserDB = Path.Combine(AppContext.DataPath, "User.db");

            string recreateVersion = Path.Combine(AppContext.ExecPath, "DB", "DBLatestVersion.txt");

            // DBLatestVersion.txt must exist and hold an integer even when User.db is missing,
            // since it is read first.
            int recreateV = int.Parse(File.ReadAllText(recreateVersion));

            string existsDBVersion = Path.Combine(AppContext.DataPath, "DBVersion.txt");

            // The answer is true unless both files exist with equal versions. With a latest
            // version of 3, a DBVersion.txt of 3 gives false, a 2 gives true, and a missing
            // DBVersion.txt or User.db gives true.
            bool recreated = true;
            if (File.Exists(existsDBVersion))
            {
                int existsV = int.Parse(File.ReadAllText(existsDBVersion));

                if (existsV != recreateV)
                {
                    recreated=true;
                }
                else
                {
                    recreated=false;
                }
            }
            
            
            if (File.Exists(existsUserDB))
            {
                return recreated;
            }
            return true;
        }

        public string Key
        {
            get { return "LocalDB"; }
        }

        public string DisplayName
        {
            get { return lang.LocalName; }
        }


        public bool DeleteBackup(string backupName)
        {
            string backup = Path.Combine(BackupPath, backupName + ".bak");
            if (File.Exists(backup))
            {
                File.Delete(backup);
                return true;
            }
            return false;
        }


        public bool Recreated()
        {
            string recreateUserDB = Path.Combine(AppContext.ExecPath, "DB", "User.db");

            string existsUserDB = Path.Combine(AppContext.DataPath, "User.db");

            string existsDBVersion = Path.Combine(AppContext.DataPath, "DBVersion.txt");

            string recreateVersion = Path.Combine(AppContext.ExecPath, "DB", "DBLatestVersion.txt");


            int recreateV = int.Parse(File.ReadAllText(recreateVersion));

            // Whatever the old User.db held is replaced; the version written next makes
            // ShouldReCreated answer false until DBLatestVersion.txt changes.
            File.Copy(recreateUserDB, existsUserDB, true);

            File.WriteAllText(existsDBVersion, recreateV.ToString());
            return true;
        }
    }

}
