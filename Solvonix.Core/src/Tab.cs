/*
 * Names the five main tabs in declaration order; ITabService and ITabInitService use this type.
 */
namespace Solvonix.Core
{
    public enum Tab
    {
        CompleteCare,
        Shop,
        Cart,
        Services,
        Account
    }
}
