/*
 * Cacheable URL record tagged with its source and keyed by the URL itself.
 */
using Solvonix.DataObjects;
using System;

namespace Solvonix.Core
{
    public class RoutedUrl : ICachedEntity<string>
    {
        public RoutedUrlSource Source { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// The setter discards values, so the cache key changes only through Url.
        /// </summary>
        public string Id { get => Url; set { } }
        public DateTime DateLastCached { get; set; }
    }
}
