namespace Solvonix.Core.Entities.Extensions
{
    /// <summary>
    /// The sign-in signature: MD5 over the given values joined in order, as 32 lowercase hex
    /// characters.
    /// </summary>
    public static class M5HashUtils
    {
        public static string CreateMd5Hash(params string[] values) => HashProvider.StringToMd5Hash(string.Concat(values));
    }
}
