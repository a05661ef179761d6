/*
 * Callbacks a rate backend receives: settings, the four popup appear and disappear stages, and a
 * show hook given separate rate and cancel actions.
 */
using System;
using ElmeMex.Rate.Settings;

namespace ElmeMex.Rate.ManagerDelegate
{
    public interface RateManagerDeleagate
    {
        RateSettings GetSettings();

        void PopupWillAppearBehaviour();

        void PopupDidAppearBehaviour();

        void PopupWillDisappearBehaviour();

        void PopupDidDisappearBehaviour();

        void ShowRatePopupBehaviour(Action rateBehaviour, Action cancelBehaviour);
    }
}
