namespace Solvonix.Core.Entities.Models.Shop
{
    public class ShopCategory
    {
        public bool HasChildren { get; set; }

        public bool IsPharmacy { get; set; }

        public string Id { get; set; }
    }
}
