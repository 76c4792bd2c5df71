namespace GoogleMobileAds.Api
{
    /// <summary>
    /// ICustomInAppPurchase is used to represent an in app purchase that can be processed in custom
    /// ways.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Id of the purchased item.
        /// </summary>
        /// <value>
        /// Product id.
        /// </value>
        string ProductId { get; }

        /// <summary>
        /// Records the in app purchase resolution.
        /// </summary>
        /// <param name="resolution">The resolution type.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
