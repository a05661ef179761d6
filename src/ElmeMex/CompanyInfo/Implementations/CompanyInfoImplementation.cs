/*
 * Interface with an Initialize call plus one call for each info page to display.
 */
namespace ElmeMex.CompanyInfo.Implementations
{
    public interface CompanyInfoImplementation
    {
        void Initialize();

        void DisplayCustomerSupportPage();

        void DisplayMoreGamesPage();

        void DisplayCorporateInfo();

        void DisplayPrivacyPolicy();

        void DisplayTermsAndConditions();
    }
}
