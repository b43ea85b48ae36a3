/*
 * Home-list cell model that exposes a single show-more command for the view to bind.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class CompleteCareViewMoreDisplayModel : HomePetsBaseDisplayModel
    {
        public CompleteCareViewMoreDisplayModel(Action doShowMoreAction)
        {
            // No can-execute predicate is given, so the command is always enabled.
            ShowMoreCommand = new Command(doShowMoreAction);
        }

        public ICommand ShowMoreCommand { get; private set; }
    }
}
