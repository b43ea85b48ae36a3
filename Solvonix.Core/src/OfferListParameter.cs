/*
 * Holds the offers to show and the home-screen landing they belong to.
 */
using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OfferListParameter
    {
        public List<Offer> Offers { get; set; }
        public HomeScreenLanding Landing { get; set; } 
    }
}
