using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    /// <summary>
    /// Where the pet photos (avatars) cropped on the device are kept: one file per pet in an
    /// "avatars" folder of the app's data directory, removed on sign-out.
    /// </summary>
    public static class PathUtility
    {
        static string AvatarDirectory => Path.Combine(FileSystem.AppDataDirectory, "avatars");

        public static string PetThumbnailPath(string petId)
        {
            Directory.CreateDirectory(AvatarDirectory);
            return Path.Combine(AvatarDirectory, $"pet_{petId}.jpg");
        }

        public static bool PetThumbnailExists(string petId) => File.Exists(PetThumbnailPath(petId));

        public static Stream OpenFileAndGetStream(string path) => File.OpenRead(path);

        public static Task RemoveAvatarPhotosAsync()
        {
            return Task.Run(() =>
            {
                if (Directory.Exists(AvatarDirectory))
                {
                    Directory.Delete(AvatarDirectory, true);
                }
            });
        }
    }
}
