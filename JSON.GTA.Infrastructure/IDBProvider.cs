using System.Collections.Generic;
using JSON.GTA.Entity;

namespace JSON.GTA.Infrastructure
{
    /// <summary>A database plug-in that the host program loads.</summary>
    public interface IDBProvider
    {
        string Key { get; }

        string DisplayName { get; }

        /// <summary>Sets the provider up; answers its DAL files by shop type, or null when cancelled.</summary>
        Dictionary<int, string> Config();

        Dictionary<long, SHOP_DBS> EnsureShopDBS(ONLINE_SHOP shop);

        Dictionary<int, string> GetMainDB();

        bool Backup();

        bool Restore(string backupName);

        IList<string> GetBackups();

        bool IsSupportBackup();

        bool ShouldReCreated();

        bool DeleteBackup(string backupName);

        bool Recreated();
    }
}
