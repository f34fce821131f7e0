using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// Provides a mechanism for communication between the ios/android bridge and platform-agnostic
    /// adding code.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// ShowBannerView, HideBannerView and DestroyBannerView act on the view this creates.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }


    // Purchase Interfaces

    /// Provides a mechanism for communication between the ios/android bridge and platform-agnostic
    /// in-app purchase code.
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// These mirror IInAppPurchaseHandler's two methods with the same arguments and return
        /// types.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}
