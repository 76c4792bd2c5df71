namespace GoogleMobileAds.Api
{
    /// <summary>
    /// ICustomInAppPurchaseProcessor is used when you want control over the processing of an
    /// in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Handles the process of an in app purchase.
        /// </summary>
        /// <param name="purchase">
        /// Custom in app purchase.  Use this to handle the process of the in app purchase.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
