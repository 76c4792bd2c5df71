namespace GoogleMobileAds.Api
{
    /// <summary>
    /// PurchaseResultType is used to specify the type of purchase resolution to record.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Purchase failed.
        /// </summary>
        Failure = 0,
        /// <summary>
        /// Purchase was successful.
        /// </summary>
        Success = 1,
        /// <summary>
        /// Purchase was cancelled.
        /// </summary>
        Cancelled = 2,
        /// <summary>
        /// Purchase was invalid.
        /// </summary>
        InvalidProduct = 3
    }
}
