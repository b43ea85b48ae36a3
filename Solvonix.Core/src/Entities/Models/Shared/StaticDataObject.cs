/*
 * A lookup entry with an id, text and media links, which can hold a nested list of related
 * entries. Pet uses it for pet types and the breeds inside them.
 */
using Solvonix.Core.Entities.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class StaticDataObject
    {
        private List<StaticDataObject> _relatedObjects;

        public int SortOrder { get; set; }
        public string Id { get; set; }
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public bool InRdm { get; set; }

        public List<StaticDataObject> RelatedObjects
        {
            // Every read passes the stored list through the Copy extension, so each caller read,
            // and each HasRelatedObjects check, calls it again.
            get => _relatedObjects.Copy();
            set => _relatedObjects = value;
        }

        /// <summary>
        /// False when RelatedObjects yields null or an empty list.
        /// </summary>
        public bool HasRelatedObjects => RelatedObjects?.Any() ?? false;
    }
}
