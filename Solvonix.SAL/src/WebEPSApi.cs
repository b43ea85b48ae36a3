/*
 * Defines the WebEPSApi setting sets that the environments choose from. The three test sets share
 * the same two numbers and differ only in key and secret. The production set uses a different
 * first number and null for the second.
 */
namespace Solvonix.SAL
{
    internal class WebEPSApi
    {
        public static readonly IWebEPSConfigurationProvider SEPS_TEST = new WebEPSConfig(122152, 195 , "YOUR_SEPS_TEST_KEY", "YOUR_SEPS_TEST_SECRET");

        public static readonly IWebEPSConfigurationProvider RLS_TEST = new WebEPSConfig(122152, 195 , "YOUR_RLS_TEST_KEY", "YOUR_RLS_TEST_SECRET");

        public static readonly IWebEPSConfigurationProvider PROD_TEST = new WebEPSConfig(122152, 195 , "YOUR_PROD_TEST_KEY", "YOUR_PROD_TEST_SECRET");

        public static readonly IWebEPSConfigurationProvider PROD_PROD = new WebEPSConfig(108365, null, "YOUR_PROD_PROD_KEY", "YOUR_PROD_PROD_SECRET");
    }
}
