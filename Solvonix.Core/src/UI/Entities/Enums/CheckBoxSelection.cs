namespace Solvonix.Core.UI.Entities.Enums
{
    /// <summary>
    /// All means toggling the checkbox selects every item attached to it.
    /// </summary>
    public enum CheckBoxSelection
    {
        Normal,
        Other,

        /// <summary>
        /// All: indicates that the checkbox's toggle will cause its attached items 
        /// to be selected.
        /// </summary>
        All,
        NotSelected
    }
}
