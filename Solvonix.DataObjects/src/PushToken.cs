/*
 * Push notification token with its id.
 */
namespace Solvonix.DataObjects
{
    public class PushToken
    {
        public string Id { get; set; }
        public string Token { get; set; }
      }
}
