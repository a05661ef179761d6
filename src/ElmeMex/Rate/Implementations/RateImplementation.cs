/*
 * Interface for a rate-popup backend. StartWithDelegate receives its callbacks, and the other
 * members check or show the popup, optionally by identifier, toggle it, and report completed
 * experiences.
 */
namespace ElmeMex.Rate.Implementations
{
    public interface RateImplementation
    {
        void StartWithDelegate(ElmeMex.Rate.ManagerDelegate.RateManagerDeleagate managerDelegate);

        bool CanShowRatePopup();

        bool ShowRatePopup();

        bool ShowRatePopupWithId(string identifier);

        void Disable();

        void Enable();

        void ExperienceCompleted();

        bool RequestIgnoreAppOnBackgroundOnce();

        void SetLogsEnabled(bool enabled);
    }
}
