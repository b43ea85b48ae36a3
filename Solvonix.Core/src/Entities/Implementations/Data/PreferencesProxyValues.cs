using Xamarin.Essentials;

namespace Solvonix.Core.Entities.Implementations.Data
{
    public partial class PreferencesProxy
    {
        /// <summary>
        /// Saves a string, int or bool in the shared preferences file; other types are not saved
        /// (PersistObject stores objects as JSON strings).
        /// </summary>
        public bool PersistValue<T>(string key, T value)
        {
            switch (value)
            {
                case string text:
                    Preferences.Set(key, text, FileName);
                    return true;
                case int number:
                    Preferences.Set(key, number, FileName);
                    return true;
                case bool flag:
                    Preferences.Set(key, flag, FileName);
                    return true;
                default:
                    return false;
            }
        }
    }
}
