/*
 * Keeps one ad object alive across scene loads, reachable through Instance once its Awake has run,
 * and asks the Advertisement service to show interstitial or rewarded placements.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string gameId = "0000000";

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize(gameId);
    }

    public void ShowAdmobinterstitial()
    {
        print("Interstitial for adid " + GameConstants.adid);
        Advertisement.Show("video");
    }

    public void ShowRewardedAd()
    {
        Advertisement.Show("rewardedVideo");
    }
}
