using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Tests.SAL;
using Solvonix.Droid;
using Solvonix.Host;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class PrescriptionTests
    {
        /// <summary>Jane signs in and puts the prescription product in the cart from the Shop tab, which opens its review.</summary>
        static async Task<(AndroidHost, RxInfoMainViewModel)> AddThePrescriptionProductAsJane()
        {
            var host = await ShopApp.StartAsync();
            PetsTests.SignIn(host);
            host.Find<MainViewModel>().ShowShopCommand.Execute(true);
            host.RunUntilIdle();
            host.Find<ShopViewModel>().OnProductListingSelectedCommand.Execute("1013");
            host.RunUntilIdle();
            host.Find<ProductDetailViewModel>().AddToCartCommand.Execute(null);
            host.RunUntilIdle();
            return (host, host.Find<RxInfoMainViewModel>());
        }

        [Fact]
        public async Task APrescriptionGoesInTheCartWithItsPetAndTheVetChosenAtAClinicThatNeedsOne()
        {
            var (host, review) = await AddThePrescriptionProductAsJane();

            // The review starts from the current pet, whose exact weight is asked again: its row opens the pet's form.
            Assert.False(review.IsInfoComplete);
            review.ListItems.OfType<RxAddEditPetCellViewModel>().Single().ToggleCommand.Execute(null);
            review.ListItems.OfType<RxSmallPetInfoCellViewModel>().First().EditCommand.Execute(null);
            host.RunUntilIdle();
            var pet = host.Find<EditPetProfileXFViewModel>();
            pet.ExactWeightEntry.Value = "66";
            pet.SaveCommand.Execute(null);
            host.RunUntilIdle();

            review.ItemSelectedCommand.Execute(review.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.ViewModelDestination == typeof(VetListViewModel)));
            host.RunUntilIdle();
            var vets = host.Find<VetListViewModel>();
            vets.AddCommand.Execute(null);
            host.RunUntilIdle();
            var search = host.Find<RxInfoVetSearchViewModel>();
            search.SearchText = "Chelsea Animal";
            search.FindClinicsCommand.Execute(null);
            host.RunUntilIdle();
            search.ItemSelectedCommand.Execute(search.ListItems.OfType<IconDetailNavigationCellViewModel>().Single());
            host.RunUntilIdle();
            var select = host.Find<RxInfoVetSelectViewModel>();
            Assert.False(select.IsSelected);
            // Its options menu built again, as after an invalidate: the new items show that nothing can be saved yet.
            var menu = ShopTests.OptionsMenu<RxInfoVetSelectFragment>();
            Assert.Equal((false, true), (menu.FindItem(Resource.Id.btn_save).IsVisible, menu.FindItem(Resource.Id.btn_save_disabled).IsVisible));
            UserDialogs.ActionSheetAnswer = "Frank Ortiz";
            try { select.SelectVetCommand.Execute(null); }
            finally { UserDialogs.ActionSheetAnswer = null; }
            select.SaveVetCommand.Execute(null);
            host.RunUntilIdle();
            var jane = ShopApp.Server.UserByEmail("jane@example.com");
            Assert.Contains(jane.Vets, v => v.ClinicId == 5 && v.DoctorId == "V-52");

            vets.ItemSelectedCommand.Execute(vets.ListItems.OfType<VetCellViewModel>().Single(c => c.ClinicName == "Chelsea Animal Medical Center"));
            host.RunUntilIdle();
            Assert.True(review.IsInfoComplete);
            review.SubmitCommand.Execute(null);
            host.RunUntilIdle();

            Assert.Equal("66", jane.Pets.Single(p => p["id"].ToString() == "PET-1")["weightInLbs"].ToString());
            var rx = ShopApp.Server.Carts[jane.Id].Lines.Single().Rx;
            Assert.Equal(("PET-1", "66", "Chelsea Animal Medical Center", "V-52"), (rx["pet"]["id"].ToString(), rx["pet"]["weightInLbs"].ToString(), rx["clinic"]["name"].ToString(), rx["veterinarian"]["id"].ToString()));
            host.Find<MainViewModel>().ShowCartCommand.Execute(true);
            host.RunUntilIdle();
            Assert.True(host.Find<CartViewModel>().ListItems.OfType<CartItemCellViewModel>().Single().IsRx);
        }

        [Fact]
        public async Task AGuestChangesTheClinicChosenThroughTheClinicSearch()
        {
            var host = await ShopApp.StartAsync();
            host.Find<ShopViewModel>().OnProductListingSelectedCommand.Execute("1013");
            host.RunUntilIdle();
            host.Find<ProductDetailViewModel>().AddToCartCommand.Execute(null);
            host.RunUntilIdle();
            var review = host.Find<RxInfoMainViewModel>();
            review.ItemSelectedCommand.Execute(review.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.ViewModelDestination == typeof(RxInfoVetSearchViewModel)));
            host.RunUntilIdle();
            var search = host.Find<RxInfoVetSearchViewModel>();
            search.SearchText = "Harbor";
            search.FindClinicsCommand.Execute(null);
            host.RunUntilIdle();
            search.ItemSelectedCommand.Execute(search.ListItems.OfType<IconDetailNavigationCellViewModel>().Single());
            host.RunUntilIdle();

            // The chosen clinic's row opens the clinic search again, as a guest has no saved vets.
            review.ItemSelectedCommand.Execute(review.ListItems.OfType<RxVetClinicCellViewModel>().Single());
            host.RunUntilIdle();
            Assert.NotSame(search, host.Find<RxInfoVetSearchViewModel>());
            Assert.Null(host.Find<VetListViewModel>());
        }

        [Fact]
        public async Task AMedicationGivenOnThePrescriptionFormIsSavedForAPetWithoutAllergies()
        {
            var (host, review) = await AddThePrescriptionProductAsJane();
            review.ListItems.OfType<RxAddEditPetCellViewModel>().Single().ToggleCommand.Execute(null);
            review.ListItems.OfType<RxSmallPetInfoCellViewModel>().Single(c => c.Parameter.Pet.Name == "Mittens").EditCommand.Execute(null);
            host.RunUntilIdle();
            var pet = host.Find<EditPetProfileXFViewModel>();
            pet.ExactWeightEntry.Value = "9";
            pet.MedicationsToggledCommand.Execute(null);
            host.RunUntilIdle();
            var medications = host.Find<MultiSelectCheckBoxListViewModel>();
            medications.ListItems.OfType<SmallCheckBoxCellViewModel>().Single(c => c.Title == "Flea and tick").SelectionChangedCommand.Execute(null);
            medications.SaveCommand.Execute(null);
            host.RunUntilIdle();
            pet.SaveCommand.Execute(null);
            host.RunUntilIdle();

            var mittens = ShopApp.Server.UserByEmail("jane@example.com").Pets.Single(p => p["id"].ToString() == "PET-2");
            Assert.Equal("Flea and tick", mittens["medicationsList"].ToString());
        }
    }
}
