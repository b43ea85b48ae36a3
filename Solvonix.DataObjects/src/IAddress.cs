/*
 * Shape shared by postal address types: two street lines, city, state, country and zip, all as
 * strings.
 */
namespace Solvonix.DataObjects
{
    public interface IAddress
    {
        string Street1 { get; set; }
        string Street2 { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string Zip { get; set; }
    }
}
