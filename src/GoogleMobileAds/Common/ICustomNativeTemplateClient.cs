using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines a client that represents a custom template native ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the identifier for the native ad's custom template. This corresponds to the
        /// identifier of a predefined ad type configured in the AdMob UI.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image corresponding to the specified key.
        /// </summary>
        /// <returns>The image associated with the given key.</returns>
        /// <param name="key">Key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets a list of available assets. These strings are used to identify the assets.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the string corresponding to the specified key.
        /// </summary>
        /// <returns>The string text associated with the given key.</returns>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        /// Simulates a click on a custom native ad.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Simulates an impression on a custom native ad.
        /// </summary>
        void RecordImpression();
    }
}
