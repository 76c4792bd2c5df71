namespace GoogleMobileAds.Api
{
    /// <summary>
    /// IInAppPurchaseResult is used to represent an in app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        ///  Id of the purchased item.
        /// </summary>
        /// <value>
        /// Product id.
        /// </value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
