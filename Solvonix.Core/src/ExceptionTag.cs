/*
 * Categories for ILogger's tagged Error overloads; Server is zero, the default value.
 */
namespace Solvonix.Core
{
    public enum ExceptionTag
    {
        Server,
        Authorization,
        App,
        Unknown,
        WebEps,
    }
}
