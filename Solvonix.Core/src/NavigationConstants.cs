namespace Solvonix.Core
{
    /// <summary>
    /// Names used while navigating: the tag of the Complete Care cells that depend on the chosen
    /// sub-category, the screen names passed on as the origin of a navigation (ParentViewName) and
    /// as the feature of a feedback comment.
    /// </summary>
    public static class NavigationConstants
    {
        public const string SubCategoryDependentItemTag = CompleteCareConstants.SubCategoryDependentItemTag;
        public const string PetsTab = "PetsTab";
        public const string CompleteCare = "CompleteCare";
    }
}
