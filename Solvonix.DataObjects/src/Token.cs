/*
 * Minimal token record with an account string and a type string.
 */
using System;

namespace Solvonix.DataObjects
{
    public class Token
    {
        public string Account { get; set; }
        public string Type { get; set; }
    }
}
