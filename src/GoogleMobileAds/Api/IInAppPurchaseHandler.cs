namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to define an In-app purchase handler. The handler is called with the result of an
    /// In app purchase.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// The method is called to provide the purchase status whenever the user makes a purchase based
        /// on an in-app products ad. The method will only be called for Ad's that request for purchase
        /// callback be enabled. Make an HTTPS request to validate the information received using the
        /// result.PackageName and the signed data using the <see cref="AndroidPublicKey"/>
        /// To acknowledge the purchase call - result.FinishPurchase
        /// </summary>
        /// <param name="result">Received IInAppPurchaseResult result</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// This method is called and the Handler gives a signal whether to proceed with the request or
        /// drop it before even making the request.
        /// </summary>
        /// <param name="sku">Product SKU</param>
        /// <returns>A bool indicating whether to valid or invalid</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Returns the base64 encoded android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// This is handed to IInAppPurchaseHandler.OnInAppPurchaseFinished. ProductId is its only data.
    /// FinishPurchase acknowledges the purchase and ends the flow, so any check against
    /// AndroidPublicKey has to come before that call.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Calling this function will acknowledge the purchase and finish the purchase flow
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Product package name
        /// </summary>
        string ProductId { get; }
    }
}
