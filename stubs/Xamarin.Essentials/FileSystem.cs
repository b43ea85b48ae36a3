// Stand-in for Xamarin.Essentials FileSystem: real writable folders under $SOLVONIX_DATA_DIR (else the temp dir).
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        static string Root => Environment.GetEnvironmentVariable("SOLVONIX_DATA_DIR") is string d && d.Length > 0
            ? d : Path.Combine(Path.GetTempPath(), "solvonix");

        static string Dir(string name) => Directory.CreateDirectory(Path.Combine(Root, name)).FullName;

        public static string AppDataDirectory => Dir("appdata");
        public static string CacheDirectory => Dir("cache");
    }
}
