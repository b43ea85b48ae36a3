/*
 * Holds a list of categories as an ICachedEntity<string>, keyed by a string id, with last-modified
 * and last-cached timestamps.
 */
using System;
using System.Collections.Generic;
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public class CategoryList : ICachedEntity<string>
    {
        public List<Category> Caterories { get; set; }
        public string Id { get; set; }
        public DateTime DateLastModified { get; set; }
        public DateTime DateLastCached { get; set; }
    }
}
