using System.Globalization;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Triggers
{
    public class FreshPetWeightValidationTriggerAction : TriggerAction<Entry>
    {
        protected override void Invoke(Entry entry)
        {
            // Parses the invariant form this action writes first, so a rewritten "12.5" is not
            // read again as grouping under a comma-decimal culture; then the current culture.
            // Non-numeric text stays unchanged.
            if (double.TryParse(entry.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double result) || double.TryParse(entry.Text, out result))
            {
                switch (result)
                {
                    case > 150:
                        entry.Text = "150";
                        break;
                    case < 0:
                        entry.Text = "5";
                        break;
                        
                    default:
                    {
                        // Writes only when the invariant form differs, e.g. "12,5" parsed under a
                        // comma-decimal culture becomes "12.5".
                        if (entry.Text != result.ToString(CultureInfo.InvariantCulture))
                            entry.Text = result.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }
        }
    }
}
