using System.Threading.Tasks;

namespace Solvonix.Core
{
    public partial class BaseItemViewCell
    {
        /// <summary>
        /// Run by RemoveCommand; the cart and saved-for-later cells supply what removing does.
        /// </summary>
        protected virtual Task Remove()
        {
            return Task.CompletedTask;
        }
    }
}
