/*
 * Interface for a newsfeed backend. StartNewsfeed receives the manager delegate, and the other
 * members show or dismiss the board, read message counts, and get or set timing, sandbox, logging
 * and badge options.
 */
namespace ElmeMex.Newsfeed.Implementations
{
    public interface NewsfeedImplementation
    {
        void StartNewsfeed(ElmeMex.Newsfeed.ManagerDelegate.NewsfeedManagerDeleagate managerDelegate);

        bool ShowBoard();

        bool ShowUrgentBoard();

        void DismissBoard();

        /// <summary>
        /// Takes a uint flag rather than a bool, as SetSandBox and SetShowBadge do.
        /// </summary>
        void SetPayingUser(uint isPayingUser);

        int GetUnreadMessagesCount();

        int GetUnreadUrgentMessagesCount();

        int GetMessagesCount();

        int GetMinimumSessionDuration();

        void SetMinimumSessionDuration(int duration);

        int GetUrgentMessagesDelay();

        void SetUrgentMessagesDelay(int duration);

        void SetSandBox(uint sandBoxMode);

        void SetLogsEnabled(bool isEnabled);

        void SetShowBadge(uint showBadge);

        bool CanShowUrgentBoard();

        bool IsRunning();

        void Reset();
    }
}
