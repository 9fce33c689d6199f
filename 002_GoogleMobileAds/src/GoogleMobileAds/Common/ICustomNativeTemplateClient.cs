using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines the interface that a custom native template implementation must provide.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Retrieves the custom template id.
        string GetTemplateId();

        // Gets the image corresponding to the provided key.
        byte[] GetImageByteArray(string key);

        // Gets the list of available asset keys.
        List<string> GetAvailableAssetNames();

        // Gets the string corresponding to the provided key.
        string GetText(string key);

        // Performs a click on the custom native ad.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
