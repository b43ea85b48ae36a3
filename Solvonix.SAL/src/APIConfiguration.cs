/*
 * Binds one environment's API settings and a startup action into the shared configuration base
 * that the rest of the layer reads.
 */
using System;

namespace Solvonix.SAL
{
    public class APIConfiguration : BaseApiConfiguration
    {
        /// <summary>
        /// Uses Bootstrap.Run as the startup action; the second constructor already sets both
        /// fields.
        /// </summary>
        public APIConfiguration(IApiConfig apiConfigEnvironment) : this(apiConfigEnvironment, () => Solvonix.SAL.Bootstrap.Run())
        {
            APIConfiguration = apiConfigEnvironment;
        }

        public APIConfiguration(IApiConfig apiConfigEnvironment, Action bootStrap) 
        {
            APIConfiguration = apiConfigEnvironment;
            Bootstrap = bootStrap;
        }
    }
}
