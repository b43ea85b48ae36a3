/*
 * Layout numbers, cell identifiers and command keys for the care collection screens. All are
 * const, so callers get the values compiled in.
 */
namespace Solvonix.Core
{
    public class CompleteCareConstants
    {
        /// <summary>
        /// A fraction below 1, so a cell sized from it is narrower than its bounds. For example, a
        /// width of 400 gives about 375.47.
        /// </summary>
        public const float CellWidthPctOfBounds = 0.93866664f;
        public const int CarouselActiveDistance = 150;
        public const float CarouselItemWidth = 285.0f;
        public const float CarouselItemSpacing = 35.0f;
        /// <summary>
        /// Both identifier strings equal their own constant names, as does each CommandKey value,
        /// so logging or comparing a key shows the same text as its name.
        /// </summary>
        public const string SubCategoryDependentItemTag = "SubCategoryDependentItemTag";
        public const string SubCategorySectionCell = "SubCategorySectionCell";
        public const float ProductItemCellMinHeight = 95f;

        public class CommandKey
        {
            public const string NextRepeatDeliveryKey = "NextRepeatDeliveryKey";
            public const string OneTimeDeliveryKey = "OneTimeDeliveryKey";
            public const string RepeatDeliveryKey = "RepeatDeliveryKey";
            public const string ScheduleGroomingKey = "ScheduleGroomingKey";
            public const string ShopCategory = "ShopCategory";
            public const string ProductsForPetsKey = "ProductsForPetsKey";
            public const string AddPetProfilePawPlus = "AddPetProfilePawPlus";
            public const string AddPetProfileCarousel = "AddPetProfileCarousel";
            public const string AddPetProfileGuest = "AddPetProfileGuest";
            public const string SetProductsForPetKey = "SetProductsForPetKey";
            public const string AddPhoneNumberKey = "AddPhoneNumberKey";
            public const string SetMyStoreKey = "SetMyStoreKey";
            public const string ManagePetsKey = "ManagePetsKey";
            public const string SetCurbsideKey = "SetCurbsideKey";
        }
    }
}
