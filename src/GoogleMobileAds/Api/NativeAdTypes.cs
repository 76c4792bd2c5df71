namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom format ad type identifier.
        /// </summary>
        CustomTemplate = 0
    }
}

namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Native ads request setup.
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// Specifies if expected native ad type is custom format ad.
        /// </summary>
        public bool CustomTemplateAd;

        /// <summary>
        /// Request flags alongside CustomTemplateAd. Each one marks one native ad type as expected.
        /// </summary>
        public bool AppInstallAd;

        public bool ContentAd;
    }
}
