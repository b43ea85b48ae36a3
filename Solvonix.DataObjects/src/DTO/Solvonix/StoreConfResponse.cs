/*
 * Wraps the store configuration data returned in a response.
 */
namespace Solvonix.DataObjects.DTO.Solvonix
{
    public class StoreConfResponse
    {
        public StoreConfData StoreConf { get; set; }
    }
}
