using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Represents an object that can handle custom native templates.
    //
    // Implementers of this interface should expose all the events in the list.
    // The native implementation should hook to the appropriate platform
    // event/callback/notification and report it.
    public interface ICustomNativeTemplateClient
    {
        // Return the ID associated with the custom native assets.
        string GetTemplateId();
        
        // Returns a byte array representing the image associated with the asset key.
        byte[] GetImageByteArray(string key);
        
        // Returns an array of available custom native template asset names.
        List<string> GetAvailableAssetNames();
        
        // Returns the text associated with the asset key.
        string GetText(string key);
        
        // Informs the Google Ad that a custom native template click has occurred.
        void PerformClick(string assetName);
        
        // Informs the Google Ad that a custom native template impression has occurred.
        void RecordImpression();
    }
}
