using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// One entry in a reference list, which may hold nested related entries.
    /// </summary>
    public class StaticDataObject
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int SortOrder { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Id { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Text { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ImageUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Url { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool InRdm { get; set; }

        /// <summary>
        /// RelatedObjects is read through Copy() like the StaticData lists, and HasRelatedObjects
        /// also reads through it.
        /// </summary>
        private List<StaticDataObject> _relatedObjects;
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<StaticDataObject> RelatedObjects
        {
            get => _relatedObjects.Copy();
            set => _relatedObjects = value;
        }

        // ReSharper disable once UnusedMember.Global
        public bool HasRelatedObjects => RelatedObjects?.Any() == true;
    }
}
