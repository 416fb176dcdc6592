using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface to communicate with the underlying CustomTemplateNativeAd.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template identifier.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array.
        /// </summary>
        /// <returns>The image byte array.</returns>
        /// <param name="key">The key specifying the asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text value of the requested asset.
        /// </summary>
        /// <param name="key">The key specifying the asset.</param>
        /// <returns>The text.</returns>
        string GetText(string key);

        /// <summary>
        /// Callback to delegate a click on the asset specified by [assetName] to Google.
        /// Google will determine whether to accept the asset as a valid one.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression with Google.
        /// </summary>
        void RecordImpression();
    }
}
