/*
 * Describes one selectable option by id, display title and selected state, and supplies the fixed
 * list of store-service filter options.
 */
using System.Collections.Generic;

namespace Solvonix.Core
{
    public class CheckBoxModel
    {
        public string ItemId { get; set; }
        public string ItemTitle { get; set; }
        public bool IsSelected { get; set; }
        public CheckBoxModel()
        {
        }

        /// <summary>
        /// isSelected defaults to false, so an option starts unchecked unless stated otherwise.
        /// </summary>
        public CheckBoxModel(string itemId, string title, bool isSelected = false)
        {
            this.ItemId = itemId;
            this.ItemTitle = title;
            this.IsSelected = isSelected;
        }

        /// <summary>
        /// Builds a new list on every call, so checking options in one result does not carry over
        /// to later calls; the ids serve as filter keys and the titles as labels.
        /// </summary>
        public static List<CheckBoxModel> GetStoreSerivceFilterList()
        {
            // Seven options in a fixed order, all unselected.
            return new List<CheckBoxModel>
            {
                new CheckBoxModel("has_demos_and_free_samples", "Product Demos and Free Samples", false),
                new CheckBoxModel("has_self_service_dog_wash", "Self-Service Dog Wash", false),
                new CheckBoxModel("has_vaccinations", "Vaccinations", false),
                new CheckBoxModel("online_grooming_enabled", "Book Grooming Online", false),
                new CheckBoxModel("has_aquatics_department", "Aquatics Department", false),
                new CheckBoxModel("has_dog_training", "Dog Training", false),
                new CheckBoxModel("has_solvonix_now", "Solvonix Now", false)
            };
        }

    }


}
