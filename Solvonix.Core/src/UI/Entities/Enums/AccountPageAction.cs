/*
 * Actions the account page can trigger. None comes first, so it is the enum's default value of 0.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum AccountPageAction
    {
        None,
        CustomerService,
        PromotionTerms,
        DCM,
        LegalInformation,
        Orders,
        BuyAgain,
        RepeatDelivery,
        MyPrescriptions,
        PalsRewards,
        VitalCare,
        MyStore,
        Grooming,
        MyVet,
        Wallet,
        AddressBook,
        CommunicationPreferences
    }
}
