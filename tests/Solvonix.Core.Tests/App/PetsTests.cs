using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Resources.Localization;
using Solvonix.Core.Tests.SAL;
using Solvonix.Host;
using Solvonix.StubServer;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class PetsTests
    {
        /// <summary>
        /// This reads the server account on every use, so assertions see changes made after the
        /// test began.
        /// </summary>
        static Account Jane => ShopApp.Server.UserByEmail("jane@example.com");

        [Fact]
        public async Task ThePetsListFromTheServerAndOneIsDeletedThere()
        {
            var host = await ShopApp.StartAsync();
            SignIn(host);
            var pets = OpenPetSelector(host);
            // The pet selector's names are checked in order.
            Assert.Equal(new[] { "Mittens", "Rex" }, pets.ListItems.OfType<PetSelectorCellViewModel>().Select(c => c.Name));

            pets.DoEditPetCommand.Execute(null);
            host.RunUntilIdle();
            var edit = host.Find<PetSelectorListEditViewModel>();
            // The delete asks for confirmation. The answer is reset in finally so that other tests
            // in the collection do not inherit it.
            UserDialogs.ConfirmAnswer = true;
            try
            {
                edit.ListItems.OfType<PetSelectorEditCellViewModel>().Single(c => c.Name == "Mittens").DeleteCommand.Execute(null);
                host.RunUntilIdle();
            }
            finally
            {
                UserDialogs.ConfirmAnswer = false;
            }

            // The server deletes the pet, and the edit list refreshes to match.
            Assert.Equal(new[] { "Rex" }, Jane.Pets.Select(p => p["name"].ToString()));
            Assert.Equal(new[] { "Rex" }, edit.ListItems.OfType<PetSelectorEditCellViewModel>().Select(c => c.Name));
        }

        [Fact]
        public async Task APetIsAddedWithTypeBreedWeightAndAPickedPhotoThenEditedWithItsBirthday()
        {
            var host = await ShopApp.StartAsync();
            SignIn(host);
            var pets = OpenPetSelector(host);
            pets.DoAddPetCommand.Execute(null);
            host.RunUntilIdle();

            var type = host.Find<IntroStep1ViewModel>();
            type.ItemSelectedCommand.Execute(type.ListItems.OfType<PetTypeSelectionCollectionViewCellViewModel>().Single(c => c.PetTypeTitle == "Dog"));
            host.RunUntilIdle();
            var name = host.Find<IntroStep2ViewModel>();
            name.PetNameEntry.Value = "Buddy";
            name.GoNextCommand.Execute(null);
            host.RunUntilIdle();
            var breedAndWeight = host.Find<IntroStep3ViewModel>();
            breedAndWeight.ShowPrimaryBreedOptionsCommand.Execute(null);
            host.RunUntilIdle();
            var breeds = host.Find<StaticDataSelectionListViewXFViewModel>();
            // "retr" is meant to match exactly the two retriever breeds asserted next.
            ShopTests.SearchField<Solvonix.Droid.StaticDataSelectionListFragment>().SetQuery("retr", false);
            host.RunUntilIdle();
            Assert.Equal(new[] { "Golden Retriever", "Labrador Retriever" }, breeds.ListItems.OfType<StaticDataSelectionCellViewModel>().Select(c => c.Title));
            breeds.ItemSelectedCommand.Execute(breeds.ListItems.OfType<StaticDataSelectionCellViewModel>().Single(c => c.Title == "Golden Retriever"));
            breeds.DoSaveCommand.Execute(null);
            host.RunUntilIdle();
            // The weight slider's third stop: a medium dog, 26 to 50 lbs.
            breedAndWeight.SliderValue = 2;
            breedAndWeight.GoNextCommand.Execute(null);
            host.RunUntilIdle();
            // A photo picked from the library: the step goes on with the crop its view shows, which is uploaded.
            var photo = Path.GetTempFileName();
            var image = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };
            File.WriteAllBytes(photo, image);
            // The picker's static result is reset and the temporary file deleted in finally, so a
            // failed step leaves neither behind.
            Xamarin.Essentials.MediaPicker.ChosenPhoto = new Xamarin.Essentials.FileResult(photo);
            try
            {
                host.Find<IntroStep4ViewModel>().SelectPhotoFromLibrary.Execute(null);
                host.RunUntilIdle();
            }
            finally
            {
                Xamarin.Essentials.MediaPicker.ChosenPhoto = null;
                File.Delete(photo);
            }
            // The file has already been deleted here, so CroppedImageBytes must hold the bytes
            // read in, not a path.
            Assert.Equal(image, host.Find<IntroStep4ViewModel>().CroppedImageBytes);
            host.Find<IntroStep4ViewModel>().GoNextCommand.Execute(null);
            host.RunUntilIdle();
            host.Find<IntroStep5ViewModel>().CreateCommand.Execute(null);
            host.RunUntilIdle();

            var buddy = Jane.Pets.Single(p => p["name"].ToString() == "Buddy");
            // These are the saved picks: Dog as type 1, Golden Retriever as breed 103, and the
            // slider's stop as 26.
            Assert.Equal(("1", "103", "26"), (buddy["typeId"].ToString(), buddy["breedId"].ToString(), buddy["weightInLbs"].ToString()));
            // StartsWith is used because the server may add more after the pet's id in the image
            // URL.
            Assert.StartsWith(ShopApp.Server.BaseUrl + "/img/pets/" + buddy["id"], buddy["imageUrl"].ToString());
            // The new pet also shows in the selector that started the flow.
            Assert.Equal(new[] { "Buddy", "Mittens", "Rex" }, host.Find<PetSelectorListViewModel>().ListItems.OfType<PetSelectorCellViewModel>().Select(c => c.Name));

            // Saving Buddy again needs a gender and a birthday, which the date prompt gives.
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntilIdle();
            var summary = host.Find<ProfileViewModel>().ListItems.OfType<ProfileSummaryCellViewModel>().Single();
            summary.ItemSelectedCommand.Execute(summary.ListItems.OfType<PetThumbnailCollectionCellViewModel>().Single(c => c.Pet.Name == "Buddy"));
            host.RunUntilIdle();
            host.Find<PetDetailXFViewModel>().EditPetCommand.Execute(null);
            host.RunUntilIdle();
            var edit = host.Find<EditPetProfileXFViewModel>();
            edit.UpdateGenderOption.Execute("Male");
            // The date prompt returns this date when PickDateCommand asks for one. It is cleared
            // in finally.
            UserDialogs.DatePromptAnswer = new System.DateTime(2021, 5, 17);
            try
            {
                edit.PickDateCommand.Execute(null);
                host.RunUntilIdle();
            }
            finally
            {
                UserDialogs.DatePromptAnswer = null;
            }
            edit.SaveCommand.Execute(null);
            host.RunUntilIdle();
            // Only the date part of the stored birthday is compared.
            Assert.StartsWith("2021-05-17", Jane.Pets.Single(p => p["name"].ToString() == "Buddy")["birthday"].ToString());
        }

        [Fact]
        public async Task APetIsEditedThereAndAnEmptyNameIsRefused()
        {
            var host = await ShopApp.StartAsync();
            SignIn(host);
            var summary = host.Find<ProfileViewModel>().ListItems.OfType<ProfileSummaryCellViewModel>().Single();
            summary.ItemSelectedCommand.Execute(summary.ListItems.OfType<PetThumbnailCollectionCellViewModel>().Single(c => c.Pet.Name == "Rex"));
            host.RunUntilIdle();
            var detail = host.Find<PetDetailXFViewModel>();
            // These are the seeded values for Rex; the breed is shown in upper case.
            Assert.Equal(("Rex", "LABRADOR RETRIEVER", "85%"), (detail.PetName, detail.BreedText, detail.ProfileCompletenessText));

            detail.EditPetCommand.Execute(null);
            host.RunUntilIdle();
            var edit = host.Find<EditPetProfileXFViewModel>();
            edit.PetNameEntry.Value = "";
            // Alerts are cleared first so that Assert.Single sees only the alert from this save.
            UserDialogs.Alerts.Clear();
            edit.SaveCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Equal(strings.Invalid_Entries, Assert.Single(UserDialogs.Alerts).Title);
            // The refused save leaves the server's name unchanged. PET-1 is looked up by id
            // because its name is about to change.
            Assert.Equal("Rex", Jane.Pets.Single(p => p["id"].ToString() == "PET-1")["name"].ToString());

            // The same edit screen accepts a non-empty name afterwards.
            edit.PetNameEntry.Value = "Rexy";
            edit.SaveCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Equal("Rexy", Jane.Pets.Single(p => p["id"].ToString() == "PET-1")["name"].ToString());
        }

        [Fact]
        public async Task AVetClinicIsFoundSavedForPrescriptionsAndRemoved()
        {
            var host = await ShopApp.StartAsync();
            SignIn(host);
            var profile = host.Find<ProfileViewModel>();
            // The row is found by its destination rather than by its title.
            profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.ViewModelDestination == typeof(VetListViewModel)));
            host.RunUntilIdle();
            var vets = host.Find<VetListViewModel>();
            Assert.Equal(new[] { "Harbor Animal Hospital" }, vets.ListItems.OfType<VetCellViewModel>().Select(c => c.ClinicName));

            vets.AddCommand.Execute(null);
            host.RunUntilIdle();
            var search = host.Find<RxInfoVetSearchViewModel>();
            search.SearchText = "92108";
            search.FindClinicsCommand.Execute(null);
            host.RunUntilIdle();
            var clinics = search.ListItems.OfType<IconDetailNavigationCellViewModel>().ToList();
            // The clinic search for 92108 lists Mission Valley before Harbor.
            Assert.Equal(new[] { "Mission Valley Vet Clinic", "Harbor Animal Hospital" }, clinics.Select(c => c.Title));
            search.ItemSelectedCommand.Execute(clinics[0]);
            host.RunUntilIdle();

            // The new clinic is added after the one Jane already had.
            Assert.Equal(new[] { 1, 2 }, Jane.Vets.Select(v => v.ClinicId));
            Assert.Equal(new[] { "Harbor Animal Hospital", "Mission Valley Vet Clinic" }, vets.ListItems.OfType<VetCellViewModel>().Select(c => c.ClinicName));

            vets.ListItems.OfType<VetCellViewModel>().Single(c => c.ClinicName == "Harbor Animal Hospital").RemoveCommand.Execute(null);
            host.RunUntilIdle();
            Assert.Equal(new[] { 2 }, Jane.Vets.Select(v => v.ClinicId));
            Assert.Equal(new[] { "Mission Valley Vet Clinic" }, vets.ListItems.OfType<VetCellViewModel>().Select(c => c.ClinicName));
        }

        [Fact]
        public async Task TheVetServicesOpenFromTheServicesTab()
        {
            var host = await ShopApp.StartAsync();
            host.Find<MainViewModel>().ShowServicesCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ServicesViewModel>().ZalrinixSelectedCommand.Execute(null);
            host.RunUntilIdle();

            host.Find<ZalrinixVetsViewModel>().ZalrinixSelectedCommand.Execute(null);
            host.RunUntilIdle();
            // Shown.Last() is the most recently shown screen.
            Assert.IsType<ZalrinixStoreLocatorViewModel>(host.Shown.Last());
        }

        /// <summary>Signs in as Jane from the Account tab, then closes the curbside notice of her order ready for pickup, if shown.</summary>
        internal static void SignIn(AndroidHost host)
        {
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ProfileViewModel>().ListItems.OfType<GuestProfileCellViewModel>().Single().SignInCommand.Execute(null);
            host.RunUntilIdle();
            var login = host.Find<LoginViewModel>();
            login.EmailEntry.Value = "jane@example.com";
            login.PasswordEntry.Value = "Password1!";
            login.LoginCommand.Execute(null);
            host.RunUntilIdle();
            // The notice is closed only if it shows. Unlike SignedInAsync, this does not relaunch
            // the app or wait for the notice.
            host.Find<CurbsideStatusViewModel>()?.CloseCommand.Execute(null);
            host.RunUntilIdle();
        }

        /// <summary>The Shop tab's "my pet" row opens the pet selector.</summary>
        static PetSelectorListViewModel OpenPetSelector(AndroidHost host)
        {
            host.Find<MainViewModel>().ShowShopCommand.Execute(true);
            host.RunUntilIdle();
            var shop = host.Find<ShopViewModel>();
            shop.ItemSelectedCommand.Execute(shop.ListItems.OfType<MyPetCellViewModel>().Single());
            host.RunUntilIdle();
            return host.Find<PetSelectorListViewModel>();
        }
    }
}
