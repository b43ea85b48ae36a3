/*
 * Plain card type record: a type code string and a display name.
 */
using System;

namespace Solvonix.DataObjects
{
    public class CardType
    {
        public string Type { get; set; }
        public string Name { get; set; }
    }
}
