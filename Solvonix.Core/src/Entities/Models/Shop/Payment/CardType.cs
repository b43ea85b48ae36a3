/*
 * Pairs a card type code with its display name as plain data.
 */
using System;

namespace Solvonix.Core.Entities.Models.Shop.Payment
{
    public class CardType
    {
        public string Type { get; set; }
        public string Name { get; set; }
    }
}
