/*
 * Bundles a pet, the path of an image to crop, and whether that path is absolute.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CropParameter
    {
        public Pet Pet { get; set; }

        public bool ImagePathIsAbsolute { get; set; }

        public string ImageToCrop { get; set; }
    }
}
