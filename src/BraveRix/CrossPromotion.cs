/*
 * Static class holding only nested enums for cross-promotion apps, in-app actions and action
 * states; eInAppAction.Count equals 2.
 */
namespace BraveRix {
	public static class CrossPromotion {
		public enum ePaymentAppID	{
			CheerySports = 0,
		}
		public enum ePromotionAppID	{
			WinterSports = 0,
		}
		public enum eInAppAction {
			Login = 0,
			PlayAllContents,
			Count,
		};
		public enum eInAppActionState {
			RegistrationPromotionUser = 0,
			CompletePromotionUser,
			CompletePaymentUser,

		}
	};
}
