public class PanelPopupRewardCenterOfferwall2 : UIPopupPanelAttach {}
