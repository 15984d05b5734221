using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interface defining the client API for a custom template native ad.
    public interface ICustomNativeTemplateClient
    {
        // Get the template ID.
        string GetTemplateId();

        // Gets the image byte array for the given key.
        byte[] GetImageByteArray(string key);

        // Gets the list of available custom assets of the native ad.
        List<string> GetAvailableAssetNames();

        // Gets the string value for the given key.
        string GetText(string key);

        // Performs the click behavior for the ad.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
