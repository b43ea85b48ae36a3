/*
 * Groups pets of one type with their care categories and a flag for whether any care orders exist.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class CompleteCarePet
    {
        public string PetType { get; set; }
        public List<Pet> Pets { get; set; }
        public List<CompleteCareCategory> CompleteCareCategories { get; set; }
        public bool HasCompleteCareOrders { get; set; }
    }
}
