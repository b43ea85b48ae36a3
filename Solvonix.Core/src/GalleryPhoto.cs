/*
 * Holds one photo's raw bytes, its identifier and its creation date.
 */
using System;

namespace Solvonix.Core
{
    public class GalleryPhoto
    {
        public byte[] Data { get; set; }

        public string Identifier { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
