/*
 * String constants with no behaviour of their own; the names group them into state keys,
 * foreground and background state values, and carousel entries.
 */
namespace Solvonix.Droid
{
    /// <summary>
    /// Because these are const, each value is copied into every assembly that uses it at compile
    /// time, so changing one means rebuilding those assemblies.
    /// </summary>
    public class AppStates
    {
        public const string AppStateSettingsKey = "AppStateSettingsKey";

        public const string AppStateKey = "AppStateKey";
        public const string AppProcessKey = "AppProcessKey";
        public const string AppProcessId = "AppProcessKey";

        public const string AppStoppedServiceBackgrounded = "AppStoppedServiceBackgrounded";
        public const string DefaultAppStoppedServiceBackgrounded = "DefaultAppStoppedServiceBackgrounded";
        public const string MainBackgrounded = "MainBackgrounded";
        public const string MainForeground = "MainForeground";
        public const string ServiceBackgrounded = "ServiceBackgrounded";
        public const string ServiceForeground = "ServiceForeground";

        public const string CompleteCareCarousel = "CompleteCareCarousel";

        public const string CompleteCareCarouselLastPositionKey = "CompleteCareCarouselLastPositionKey";
    }
}
