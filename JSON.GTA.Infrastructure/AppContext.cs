using System.IO;
using JSON.GTA.Entity;

namespace JSON.GTA
{
    /// <summary>
    /// What the host program knows of itself; the host sets it at start. It sits in namespace
    /// JSON.GTA so that code in JSON.GTA.* finds it before System.AppContext.
    /// </summary>
    public static class AppContext
    {
        /// <summary>The program's folder.</summary>
        public static string ExecPath { get; set; }

        /// <summary>The program's file.</summary>
        public static string ExecFile { get; set; }

        /// <summary>The host's shops.</summary>
        public static ShopList AssociatedShops { get; set; }

        /// <summary>ExecPath/Data, created when missing.</summary>
        public static string DataPath
        {
            get
            {
                string data = Path.Combine(ExecPath, "Data");
                if (!Directory.Exists(data))
                {
                    Directory.CreateDirectory(data);
                }
                return data;
            }
        }
    }
}
