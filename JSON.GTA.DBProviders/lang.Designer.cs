using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace JSON.GTA.DBProviders
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class lang
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal lang()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("JSON.GTA.DBProviders.lang", typeof(lang).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Cancel
        {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        internal static string ConfigOperation
        {
            get { return ResourceManager.GetString("ConfigOperation", resourceCulture); }
        }

        internal static string ConnectionFailMessageFormat
        {
            get { return ResourceManager.GetString("ConnectionFailMessageFormat", resourceCulture); }
        }

        internal static string Continue
        {
            get { return ResourceManager.GetString("Continue", resourceCulture); }
        }

        internal static string ExistServer
        {
            get { return ResourceManager.GetString("ExistServer", resourceCulture); }
        }

        internal static string LocalName
        {
            get { return ResourceManager.GetString("LocalName", resourceCulture); }
        }

        internal static string LocalServer
        {
            get { return ResourceManager.GetString("LocalServer", resourceCulture); }
        }

        internal static string NoServer
        {
            get { return ResourceManager.GetString("NoServer", resourceCulture); }
        }

        internal static string Pause
        {
            get { return ResourceManager.GetString("Pause", resourceCulture); }
        }

        internal static string RestoreRestart
        {
            get { return ResourceManager.GetString("RestoreRestart", resourceCulture); }
        }
    }
}
