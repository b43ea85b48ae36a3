/*
 * Wraps a VitalCare item as a home-list cell model. The title and link text are copied, and the
 * link is shown only when its text is not blank. Tapping the link runs the supplied action.
 */
using System;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.VitalCare;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class VitalCareInfoDisplayModel : HomePetsBaseDisplayModel
    {
        private string _linkText;
        private string _titleText;
        private bool _linkTextVisible;

        public VitalCareInfoDisplayModel(VitalCareItem vitalCareItem, Action linkAction)
        {
            TitleText = vitalCareItem.Title;
            LinkText = vitalCareItem.LinkText;
            // Reads the LinkText property, so this must follow its assignment.
            LinkTextVisible = !LinkText.IsBlank();
            // No predicate is passed, so the command is always executable.
            LinkActionCommand = new Command(linkAction);
        }

        public ICommand LinkActionCommand { get; private set; }

        public bool LinkTextVisible
        {
            get => _linkTextVisible;
            set => SetProperty(ref _linkTextVisible, value);
        }

        public string TitleText
        {
            get => _titleText;
            set => SetProperty(ref _titleText, value);
        }

        public string LinkText
        {
            get => _linkText;
            set => SetProperty(ref _linkText, value);
        }
    }
}
