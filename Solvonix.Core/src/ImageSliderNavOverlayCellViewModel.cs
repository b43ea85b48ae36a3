/*
 * Adds nothing to ImageSliderCellViewModel's behaviour and forwards only two of its constructors.
 * As a result, this slider can be built only from a click-handler map or a slider info list.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.Forms;
using SolvonixResources = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core
{
    public class ImageSliderNavOverlayCellViewModel : ImageSliderCellViewModel
    {

        public ImageSliderNavOverlayCellViewModel(Dictionary<string, Action> imageToClickHandlers) : base(imageToClickHandlers)
        {
        }

        public ImageSliderNavOverlayCellViewModel(List<ImageSliderInfo> sliders) : base(sliders)
        {
        }

    }
}
