/// <summary>
/// The interstitial at the end of a level: CharacterLego posts EventID.Level with TypeAds.InterLevelEnd.
/// </summary>
public partial class DataManager
{
    private void ShowInterLevelEnd(EventParam param)
    {
        if (!(param.value is TypeAds.InterLevelEnd) || playerData.isNoAds) return;
        if (!MaxSdkManager.ins.IsLoaded())
        {
            MaxSdkManager.ins.OnPreLoad();
            return;
        }
        MaxSdkManager.ins.ShowInterstitial(TypeAds.InterLevelEnd.ToString());
        FirebaseManager.Instance.Event_Ads_Inter_Show();
    }
}
