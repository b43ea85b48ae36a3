using System;
using MvvmCross.ViewModels;

namespace Solvonix.Core {

    /// <summary>
    /// Keeps a CheckBoxModel copy of the id, title and checked state. A PropertyChanged handler
    /// keeps that copy's IsSelected matching IsChecked after construction.
    /// </summary>
    public class SmallCheckBoxCellViewModel : CheckCellViewModel {

        public CheckBoxModel CheckBoxValue { get; set; }

        public SmallCheckBoxCellViewModel(string id, string title, bool isChecked, Action<bool> selectionChanged) : base(title, isChecked, selectionChanged) {
            CheckBoxValue = new CheckBoxModel() { ItemId = id, ItemTitle = title, IsSelected = isChecked };

            PropertyChanged += ((s, e) => {
                // The property name is lower-cased before comparing, so any casing of "IsChecked"
                // matches.
                if(e.PropertyName.ToLower() == "ischecked") {
                    var cell = (SmallCheckBoxCellViewModel)s;
                    cell.CheckBoxValue.IsSelected = cell.IsChecked;
                }
            });

        }
    }
}
