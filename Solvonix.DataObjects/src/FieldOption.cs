/*
 * Plain settable data object pairing an option's Name and Id with its Dropdown and Description
 * strings.
 */
namespace Solvonix.DataObjects
{
    public class FieldOption
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string Dropdown { get; set; }
        public string Description { get; set; }
    }
}
