namespace Solvonix.Core
{
    /// <summary>
    /// A product category by title and id, enough to open its product list.
    /// </summary>
    public class SimpleCategoryParameter
    {
        public SimpleCategoryParameter(string title, string id)
        {
            Title = title;
            Id = id;
        }

        public string Title { get; }

        public string Id { get; }
    }
}
