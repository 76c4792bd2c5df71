namespace GoogleMobileAds.Api
{
    /// <summary>
    /// IDefaultInAppPurchaseProcessor is used when you want to process in app purchases with the
    /// default Google play in app purchase processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Handles the process of a completed in app purchase.
        /// </summary>
        /// <param name="result">
        /// Result of the successful in app purchase.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Checks if the provided sku is a valid purchase identifier.
        /// </summary>
        /// <returns>
        /// <c>true</c>, if the sku is verified, <c>false</c> otherwise.
        /// </returns>
        /// <param name="sku">Sku to be verified.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The android base 64 encoded public key provided by the developer console used to verify
        /// the developers calling application.
        /// </summary>
        /// <value>
        /// Google play public key needed to verify the calling app.
        /// </value>
        string AndroidPublicKey { get; }
    }
}
