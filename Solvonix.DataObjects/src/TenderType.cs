/*
 * Tender kinds for a payment; CREDIT, the zero value, is the default.
 */
using System;

namespace Solvonix.DataObjects
{
    public enum TenderType
    {
        CREDIT,
        DEBIT,
        PC,
        PD,
        EBTCV,
        EBTFS,
        GC
    }
}
