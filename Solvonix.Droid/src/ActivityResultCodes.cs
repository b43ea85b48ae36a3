namespace Solvonix.Droid
{
    /// <summary>
    /// Request codes for activities started for a result. They differ from each other and from
    /// FragmentContainerActivity's 1111, 2222 and 3333, so each result reaches its own handler.
    /// </summary>
    public static class ActivityResultCodes
    {
        public const int FILE_CHOOSER = 1;
        public const int GOOGLE_SIGNIN_AUTH = 2;
        public const int PAY_PAL_PROFILE_AUTH = 4444;
    }
}
