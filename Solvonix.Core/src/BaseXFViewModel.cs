/*
 * Exposes one set of bindable values covering store details, a wallet card and an order-history
 * entry, all filled by the constructor with fixed sample text. Each property keeps a private
 * backing field, and its setter sends the value through SetProperty, which stores it and raises
 * PropertyChanged only when it differs from the current one. Most setters then call
 * OnPropertyChanged again by name, while Title and SubTitle rely on SetProperty alone.
 * SetStoreCommand is the one action: invoking it runs SetStoreTapped, which flips IsMyStore and so
 * notifies any bound view.
 */
using System;


using System.Collections.Generic;

using System.ComponentModel;


using System.Runtime.CompilerServices;



using Xamarin.Forms;

using MvvmCross.Forms.Views;

namespace Solvonix.Core

{
    public class BaseXFViewModel : INotifyPropertyChanged

    {

        public Command SetStoreCommand { get; set; }



        // Store configuration stuff

        private string contactMethod;

        public string ContactMethod

        {

            get { return contactMethod; }

            set

            {

                SetProperty(ref contactMethod, value);

                // SetProperty has already notified under the caller's name "ContactMethod" if the
                // value changed; this call raises the same notification again regardless, so a
                // bound view sees two events on a change and one when the value is unchanged.
                // Every setter down to OrderAccessibilityLabel follows this pattern.
                OnPropertyChanged("ContactMethod");

            }

        }



        private string titlerd;

        public string TitleRD

        {

            get { return titlerd; }

            set

            {

                SetProperty(ref titlerd, value);

                OnPropertyChanged("TitleRD");

            }

        }



        private string palsLabel;

        public string PalsLabel

        {

            get { return palsLabel; }

            set

            {

                SetProperty(ref palsLabel, value);

                OnPropertyChanged("PalsLabel");

            }

        }



        private string nutritionLabel;

        public string NutritionLabel

        {

            get { return nutritionLabel; }

            set

            {

                SetProperty(ref nutritionLabel, value);

                OnPropertyChanged("NutritionLabel");

            }

        }



        private string version;

        public string Version

        {

            get { return version; }

            set

            {

                SetProperty(ref version, value);

                OnPropertyChanged("Version");

            }

        }



        private string imagePath;

        public string ImagePath

        {

            get { return imagePath; }

            set

            {

                SetProperty(ref imagePath, value);

                OnPropertyChanged("ImagePath");

            }

        }



        private string storeNumber;

        public string StoreNumber

        {

            get { return storeNumber; }

            set

            {

                SetProperty(ref storeNumber, value);

                OnPropertyChanged("StoreNumber");

            }

        }



        private string address;

        public string Address

        {

            get { return address; }

            set

            {

                SetProperty(ref address, value);

                OnPropertyChanged("Address");

            }

        }



        private string cityStateZip;

        public string CityStateZip

        {

            get { return cityStateZip; }

            set

            {

                SetProperty(ref cityStateZip, value);

                OnPropertyChanged("CityStateZip");

            }

        }



        private bool isMyStore;

        public bool IsMyStore

        {

            get { return isMyStore; }

            set

            {

                SetProperty(ref isMyStore, value);

                OnPropertyChanged("IsMyStore");

            }

        }



        // Wallet payment methods

        private ImageSource logo;

        /// <summary>
        /// Holds an Xamarin.Forms image rather than a path, so a view can bind it directly as an
        /// image source.
        /// </summary>
        public ImageSource Logo

        {

            get { return logo; }

            set

            {

                SetProperty(ref logo, value);

                OnPropertyChanged("Logo");

            }

        }



        private string fullName;

        public string FullName

        {

            get { return fullName; }

            set

            {

                SetProperty(ref fullName, value);

                OnPropertyChanged("FullName");

            }

        }



        private string cardName;

        public string CardName

        {

            get { return cardName; }

            set

            {

                SetProperty(ref cardName, value);

                OnPropertyChanged("CardName");

            }

        }



        private string expiration;

        public string Expiration

        {

            get { return expiration; }

            set

            {

                SetProperty(ref expiration, value);

                OnPropertyChanged("Expiration");

            }

        }



        private string walletCardAccessibilityLabel;

        public string WalletCardAccessibilityLabel

        {

            get { return walletCardAccessibilityLabel; }

            set

            {

                SetProperty(ref walletCardAccessibilityLabel, value);

                OnPropertyChanged("WalletCardAccessibilityLabel");

            }

        }



        private bool isDefaultPayment;

        public bool IsDefaultPayment

        {

            get { return isDefaultPayment; }

            set

            {

                SetProperty(ref isDefaultPayment, value);

                OnPropertyChanged("IsDefaultPayment");

            }

        }



        private bool isRepeatDelivery;

        public bool IsRepeatDelivery

        {

            get { return isRepeatDelivery; }

            set

            {

                SetProperty(ref isRepeatDelivery, value);

                OnPropertyChanged("IsRepeatDelivery");

            }

        }



        // Order history stuff

        private string orderNumber;

        public string OrderNumber

        {

            get { return orderNumber; }

            set

            {

                SetProperty(ref orderNumber, value);

                OnPropertyChanged("OrderNumber");

            }

        }



        private string orderDate;

        public string OrderDate

        {

            get { return orderDate; }

            set

            {

                SetProperty(ref orderDate, value);

                OnPropertyChanged("OrderDate");

            }

        }



        private string orderTotal;

        public string OrderTotal

        {

            get { return orderTotal; }

            set

            {

                SetProperty(ref orderTotal, value);

                OnPropertyChanged("OrderTotal");

            }

        }



        private string orderAccessibilityLabel;

        public string OrderAccessibilityLabel

        {

            get { return orderAccessibilityLabel; }

            set

            {

                SetProperty(ref orderAccessibilityLabel, value);

                OnPropertyChanged("OrderAccessibilityLabel");

            }

        }

        

        private string title = string.Empty;

        public string Title

        {

            get { return title; }

            // Unlike the properties above, this notifies only through SetProperty, so assigning
            // the current value raises no event.
            set { SetProperty(ref title, value); }

        }

        private string subTitle = string.Empty;

        public string SubTitle

        {

            get { return subTitle; }

            set { SetProperty(ref subTitle, value); }

        }



        /// <summary>
        /// No handler can be attached yet while the constructor runs, so every assignment below
        /// only fills the backing fields and OnPropertyChanged returns early.
        /// </summary>
        public BaseXFViewModel()

        {

            // Looks the image up by resource name, so the name must match a resource the image
            // loader can find.
            Logo = ImageSource.FromResource("spa_club_lock.svg");

            TitleRD = "Apply all available rewards on my next Repeat Delivery";

            PalsLabel = "Pals Rewards";

            NutritionLabel = "Nutrition Perk";

            

            // The command passes its parameter to SetStoreTapped, which ignores it.
            SetStoreCommand = new Command(SetStoreTapped);



            // This equals the field's default, so SetProperty returns false and only the explicit
            // OnPropertyChanged call runs.
            IsMyStore = false;

            CityStateZip = "Springfield, ST 00000";

            Address = "100 Example Way, Ste 1";

            StoreNumber = "Store: 2134";

            ImagePath = "ImagePath";

            ContactMethod = "555-555-0100";

            Version = "Solvonix app version 0.0 -- default data";

            Title = "title - mock data";

            SubTitle = "subTitle - mock data";



            //Wallet

            FullName = "Test Card";

            CardName = "VISA: 1111";

            Expiration = "Exp: 10/11";

            // Built once from the current values and not rebuilt when they change later.
            // IsDefaultPayment is still false here, giving "Test Card, VISA: 1111, Exp: 10/11, ,
            // Double tap to activate".
            WalletCardAccessibilityLabel = $"{FullName}, {CardName}, {Expiration}, {(IsDefaultPayment ? "Default Payment" : "")}, Double tap to activate";



            //Order History

            OrderNumber = "M1234567890";

            OrderDate = "Oct 2, 2020";

            OrderTotal = "$12.34";

            // Also fixed at construction; with the values above it reads "Order number is
            // M1234567890, order data is Oct 2, 2020, order total amount is $12.34".
            OrderAccessibilityLabel = $"Order number is {OrderNumber}, order data is {OrderDate}, order total amount is {OrderTotal}";

        }



        /// <summary>
        /// Sets the flag only and never clears it. A repeated tap leaves the value unchanged, but
        /// the IsMyStore setter still raises its explicit notification.
        /// </summary>
        private void SetStoreTapped(object obj)

        {

            IsMyStore = true;

        }



        #region OBSERVABLE MEMBERS



        /// <summary>
        /// The compiler fills propertyName with the calling member's name, for example "Title" when
        /// called from the Title setter. The method returns whether the stored value actually
        /// changed.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null)

        {

            // Uses the type's default equality, so strings compare by content and ImageSource by
            // reference; a null compared with null counts as equal and changes nothing.
            if (EqualityComparer<T>.Default.Equals(backingStore, value))

                return false;



            backingStore = value;

            // The optional callback runs after the field is updated but before listeners are
            // notified, so it already sees the new value.
            onChanged?.Invoke();

            OnPropertyChanged(propertyName);

            return true;

        }



        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// Raises PropertyChanged for the given name and does nothing when no handler is
        /// subscribed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")

        {

            // Copying the delegate to a local first means a handler removed between the null check
            // and the invoke cannot cause a null reference.
            var changed = PropertyChanged;

            if (changed == null)

                return;



            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));



        }

        #endregion

        #endregion

    }

}
