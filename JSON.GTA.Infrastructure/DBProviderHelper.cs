/*
 * Keeps one shared instance, reached through EnsureInstance; LocalServerProvider calls its
 * ProtectSection on connectionStrings after storing a new connection string.
 */
using System.Configuration;

namespace JSON.GTA.Infrastructure
{
    public class DBProviderHelper
    {
        private static readonly DBProviderHelper instance = new DBProviderHelper();

        public static DBProviderHelper EnsureInstance()
        {
            return instance;
        }

        /// <summary>Protects that section of the configuration with the default provider and saves it.</summary>
        public void ProtectSection(string sectionName, Configuration configuration)
        {
            ConfigurationSection section = configuration.GetSection(sectionName);
            // An already protected section is left as it is, but the file is saved either way.
            if (!section.SectionInformation.IsProtected)
            {
                section.SectionInformation.ProtectSection(null);
            }
            configuration.Save();
        }
    }
}
