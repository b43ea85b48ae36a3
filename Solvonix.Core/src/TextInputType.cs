namespace Solvonix.Core
{
    /// <summary>
    /// Each value sets the keyboard and correction behavior of a text field.
    /// </summary>
    public enum TextInputType
    {
        Default,
        DefaultNoCorrection,
        Numeric,
        Zip,
        Phone,
        Email,
        EmailNoCorrection,
        Password,
        Weight,
        CapWords,
        CapWordsNoCorrection,
        TextArea,
        // Keyboards the Android entry renderer also offers for a KeyboardType given by name.
        TextCapitalizedCharacter,
        TextCapitalizedSentence,
        NumericPassword,
        Url
    }
}
