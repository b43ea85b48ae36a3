namespace Solvonix.DataObjects
{
    /// <summary>
    /// Minimal pet summary: name, id, status and image.
    /// </summary>
    public class SimplePet
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Name { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Id { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public PetStatus Status { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ImageUrl { get; set; }
    }
}
