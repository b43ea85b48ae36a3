/*
 * Names SQLitePersistentBlobCache in a static constructor that throws whenever the class
 * initializes, and declares an empty Preserve attribute.
 */
using Akavache.Sqlite3;
using System;

namespace Solvonix.Core
{
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }

    public class PreserveAttribute : Attribute
    {

    }
}
