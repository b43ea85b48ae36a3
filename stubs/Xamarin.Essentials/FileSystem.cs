// Stand-in for Xamarin.Essentials FileSystem (the served 1.8.1 throws on net10): real writable folders under
// $SOLVONIX_DATA_DIR, else <temp>/solvonix.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        internal static string Root => global::Android.Content.Context.DataRoot;

        static string Dir(string name) => Directory.CreateDirectory(Path.Combine(Root, name)).FullName;

        public static string AppDataDirectory => Dir("appdata");
        public static string CacheDirectory => Dir("cache");
    }
}
