using System.IO;
using System.IO.Compression;

namespace JSON.GTA.Utilities
{
    public static class FileUtility
    {
        /// <summary>Zips the folder's files under their paths relative to it; an archive of that name is replaced.</summary>
        public static void PackFiles(string archive, string folder)
        {
            if (File.Exists(archive))
            {
                File.Delete(archive);
            }
            ZipFile.CreateFromDirectory(folder, archive);
        }

        /// <summary>Unzips the archive into the target folder, overwriting what is there.</summary>
        public static void UnpackFiles(string archive, string targetFolder)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(targetFolder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (entry.Name.Length > 0)
                    {
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }
    }
}
