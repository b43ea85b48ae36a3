/*
 * Names the three build flavours: Debug, QA and Release.
 */
namespace Solvonix.DataObjects
{
    public enum BuildConfiguration
    {
        Debug,
        QA,
        Release
    }
}
