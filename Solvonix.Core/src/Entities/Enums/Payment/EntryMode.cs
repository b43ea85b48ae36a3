/*
 * Defines the payment entry mode; the Description attribute gives the single member the text form
 * computerOrder.
 */
using System.ComponentModel;

namespace Solvonix.Core.Entities.Enums.Payment
{
    public enum EntryMode
    {
        [Description("computerOrder")]
        ComputerOrder = 0
    }
}
