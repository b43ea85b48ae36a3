using System.Globalization;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Triggers
{
    public class FreshPetWeightValidationTriggerAction : TriggerAction<Entry>
    {
        protected override void Invoke(Entry entry)
        {
            // Parses with the current culture; non-numeric text stays unchanged.
            if (double.TryParse(entry.Text, out double result))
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
