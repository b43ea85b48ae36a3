/*
 * Makes a shallow copy of a StaticDataObject list, retrying briefly when the copy throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.DataObjects
{
    public static class StaticDataObjectExtensions
    {
        /// <summary>
        /// Null input returns null; after four failed attempts, each followed by a blocking 50 ms
        /// wait (200 ms in all), the original list itself is returned instead of a copy.
        /// </summary>
        public static List<StaticDataObject> Copy(this List<StaticDataObject> inList)
        {
            if (inList == null)
            {
                return inList;
            }

            int attempt = 0;
            while (attempt < 4)
            {
                try
                {
                    return inList.ToArray().ToList();
                }
                catch (Exception)
                {
                    // Wait and re-try
                    attempt++;
                    Task.Delay(50).Wait();
                }
            }

            return inList;
        }
    }
}
