namespace Solvonix.Core
{
    /// <summary>
    /// DisplayGroup are the different grouping of Rows that may exist in a CollectionView or any ViewGroup container.
    /// </summary>
    public enum DisplayGroup
    {
        /// <summary>
        /// Starts at 1, so the default value 0 matches no named row; Row14 equals 14.
        /// </summary>
        Row1 = 1,
        Row2,
        Row3,
        Row4,
        Row5,
        Row6,
        Row7,
        Row8,
        Row9,
        Row10,
        Row11,
        Row12,
        Row13,
        Row14
    }
}
