using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    /// <summary>
    /// Text shipped inside the app: localized strings by key, and the bundled copies of the static
    /// data and of the shop landing used before the API has answered.
    /// </summary>
    public static class ResourceUtility
    {
        public static string GetResourceFromString(string key)
        {
            return strings.ResourceManager.GetString(key, strings.Culture);
        }

        public static StaticData GetBundledStaticDataFromText()
        {
            return ReadBundledJson<StaticData>("staticdata.json");
        }

        public static HomeScreenLanding GetBundledShopLandingDataFromText()
        {
            return ReadBundledJson<HomeScreenLanding>("shoplanding.json");
        }

        /// <summary>
        /// Reads the embedded resource whose name ends with fileName; an app built without it starts
        /// from an empty object.
        /// </summary>
        static T ReadBundledJson<T>(string fileName) where T : new()
        {
            var assembly = typeof(ResourceUtility).Assembly;
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(fileName, System.StringComparison.OrdinalIgnoreCase));
            if (name == null)
            {
                return new T();
            }

            using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd()) ?? new T();
            }
        }
    }
}
