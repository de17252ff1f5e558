/*
 * Declares one method that takes consent settings as string key/value pairs.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common.Mediation.InMobi
{
    public interface IInMobiClient
    {
        void UpdateGDPRConsent(Dictionary<string, string> consentObject);
    }
}
