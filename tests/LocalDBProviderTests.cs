/*
 * Runs LocalDBProvider against a temporary program folder seeded with the template DB files,
 * checking its identity, connection string, recreation on first start and on a new version, backup
 * archives and restore. The constructor points the static AppContext at that folder, so every test
 * starts from a fresh copy and Dispose deletes it afterwards. Restore is checked by pointing
 * ExecFile at a shell script that records the arguments it was started with.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using JSON.GTA.DBProviders;
using JSON.GTA.Entity;
using JSON.GTA.Infrastructure;
using Xunit;
using AppContext = JSON.GTA.AppContext;

namespace Security.Tests
{
    /// <summary>Runs LocalDBProvider as the host would, in a program folder of its own holding the template DB/.</summary>
    public class LocalDBProviderTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps its folder apart from every other run's.
        /// </summary>
        private readonly string execPath = Path.Combine(Path.GetTempPath(), "LocalDBProviderTests-" + Guid.NewGuid().ToString("N"));
        private readonly IDBProvider provider = new LocalDBProvider();

        public LocalDBProviderTests()
        {
            Directory.CreateDirectory(Path.Combine(execPath, "DB"));
            // Copies the template files shipped beside the test assembly, so a test never changes
            // the originals.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB")))
            {
                File.Copy(file, Path.Combine(execPath, "DB", Path.GetFileName(file)));
            }
            AppContext.ExecPath = execPath;
            // Restore starts ExecFile again; /bin/true exits at once, so tests that do not replace
            // it start nothing lasting.
            AppContext.ExecFile = "/bin/true";
            // An empty ShopList, so a backup holds only the main database unless a test adds a
            // shop.
            AppContext.AssociatedShops = new ShopList();
        }

        public void Dispose()
        {
            Directory.Delete(execPath, true);
        }

        /// <summary>
        /// The working database lives under Data, apart from the template DB folder it is made
        /// from.
        /// </summary>
        private string UserDB
        {
            get { return Path.Combine(execPath, "Data", "User.db"); }
        }

        [Fact]
        public void IdentityConfigAndMainDatabase()
        {
            Assert.Equal("LocalDB", provider.Key);
            Assert.Equal("Local database", provider.DisplayName);
            // Config maps numbers to the DAL assemblies, and both entries are checked with their
            // keys.
            Assert.Equal(new Dictionary<int, string> { { 0, "JSON.GTA.DAL.dll" }, { 1, "JSON.GTA.Ali.SQLiteDAL.dll" } }, provider.Config());

            // Recreated must run first so that Data/User.db exists; the connection string is built
            // from ExecPath, and the 4 tables come from the template.
            provider.Recreated();
            string connectionString = provider.GetMainDB()[0];
            Assert.Equal("Data Source=" + execPath + "/Data/User.db", connectionString);
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                Assert.Equal(4L, new SQLiteCommand("select count(*) from sqlite_master where type = 'table'", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void RecreatesOnFirstStartAndOnANewVersion()
        {
            // With no Data/User.db, ShouldReCreated is true; after Recreated it is false until the
            // template's DBLatestVersion.txt differs from Data/DBVersion.txt or the database file
            // is gone.
            Assert.True(provider.ShouldReCreated());
            Assert.True(provider.Recreated());
            Assert.True(File.Exists(UserDB));
            Assert.False(provider.ShouldReCreated());

            // Writing 2 into the template marks a newer version; Recreated then copies that number
            // into Data/DBVersion.txt.
            File.WriteAllText(Path.Combine(execPath, "DB", "DBLatestVersion.txt"), "2");
            Assert.True(provider.ShouldReCreated());
            provider.Recreated();
            Assert.Equal("2", File.ReadAllText(Path.Combine(execPath, "Data", "DBVersion.txt")));
            Assert.False(provider.ShouldReCreated());

            File.Delete(UserDB);
            Assert.True(provider.ShouldReCreated());
        }

        [Fact]
        public void BackupHoldsTheMainAndShopDatabasesAndCanBeDeleted()
        {
            provider.Recreated();
            Directory.CreateDirectory(Path.Combine(execPath, "Shops"));
            File.WriteAllText(Path.Combine(execPath, "Shops", "7.db"), "shop seven");
            // Registering shop 7 with a relative DB_PATH makes the backup take its file as well.
            AppContext.AssociatedShops.Add(new ONLINE_SHOP { SHOP_ID = 7, DBS = new Dictionary<long, SHOP_DBS> { { 1, new SHOP_DBS { DB_PATH = "Shops/7.db" } } } });

            Assert.True(provider.Backup());
            string name = provider.GetBackups().Single();
            // Backup names are a 14-digit stamp stored as Backup/name.bak; entry names are turned
            // to forward slashes before comparing, since the archive may hold backslashes.
            Assert.Matches("^[0-9]{14}$", name);
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(execPath, "Backup", name + ".bak")))
            {
                Assert.Equal(new[] { "Data/User.db", "Shops/7.db" }, zip.Entries.Select(entry => entry.FullName.Replace('\\', '/')).OrderBy(entry => entry));
            }

            Assert.True(provider.DeleteBackup(name));
            Assert.Empty(provider.GetBackups());
            // Deleting the same name a second time gives false, as the file is gone.
            Assert.False(provider.DeleteBackup(name));
        }

        [Fact]
        public void RestorePutsTheDatabaseBackAndRestartsTheProgram()
        {
            string program = Path.Combine(execPath, "host.sh");
            // The script writes its arguments to host.sh.args, which shows whether and how Restore
            // restarted the program.
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            Process.Start("chmod", "+x " + program).WaitForExit();
            AppContext.ExecFile = program;
            provider.Recreated();
            byte[] original = File.ReadAllBytes(UserDB);
            provider.Backup();
            File.WriteAllText(UserDB, "changed");

            // An unknown backup name gives false; the real one puts the original bytes back over
            // the changed file.
            Assert.False(provider.Restore("19990101000000"));
            Assert.True(provider.Restore(provider.GetBackups().Single()));
            Assert.Equal(original, File.ReadAllBytes(UserDB));
            // The restart runs as a separate process, so the test polls for the args file up to
            // 100 times 50 ms, about five seconds.
            for (int i = 0; i < 100 && !File.Exists(program + ".args"); i++)
            {
                Thread.Sleep(50);
            }
            Assert.StartsWith("-RestartSoftNoConfirm ", File.ReadAllText(program + ".args"));
        }
    }
}
