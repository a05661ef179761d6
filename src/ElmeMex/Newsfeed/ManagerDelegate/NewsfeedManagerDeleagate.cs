/*
 * Callback interface that NewsfeedImplementation.StartNewsfeed receives; it supplies settings and
 * is told of board appear and disappear stages, availability changes and unread-count changes.
 */
using ElmeMex.Newsfeed.Settings;

namespace ElmeMex.Newsfeed.ManagerDelegate
{
    public interface NewsfeedManagerDeleagate
    {
        NewsfeedSettings GetSettings();

        void OnBoardWillAppear();

        void OnBoardDidAppear();

        void OnBoardWillDisappear();

        void OnBoardDidDisappear();

        void OnAvailabilityChanged(uint availability);

        void OnUnreadMessagesCountChanged(uint currentUnreadMessagesCount);
    }
}
