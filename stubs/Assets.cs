// Stand-ins for outside assets: the car controller's settings (RCC_Settings), two ad services that show
// nothing and count what was asked, the animal's controller, and the CrossPlatformInput namespace.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings Instance { get; } = new RCC_Settings();
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();
    public int interstitialsShown;
    public void showInterstitial() => interstitialsShown++;
}

public static class UnityAdsHelper
{
    public static int adsShown;
    public static void ShowAd() => adsShown++;
}

public class ThidPersonExampleController : MonoBehaviour { }

namespace UnityStandardAssets.CrossPlatformInput { }
