/*
 * Handles the main-menu buttons. On start it keeps the screen awake and sets steering to the
 * on-screen wheel. The buttons open the level selection, the store pages or a settings dialog.
 * Each of the three control buttons closes that dialog and sets the two shared RCC_Settings flags
 * to one combination: wheel only, accelerometer only, or neither, which is what the touch-buttons
 * handler leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManuManager : MonoBehaviour
{
    public AudioClip Click;
    public GameObject SettingDialog;
    // Use this for initialization
    void Start()
    {
        // Screen.sleepTimeout is global, so device sleep stays disabled for the whole app and not
        // only for this scene.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        RCC_Settings.Instance.useSteeringWheelForSteering = true;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
    }
    public void Play()
    {
        // Play shows an interstitial through AdmobScript instead of UnityAdsHelper, and it plays
        // no click sound.
        AdmobScript.instance.showInterstitial();
        SceneManager.LoadScene("LevelSelection");
    }
    public void Rate()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ss.animaltransport");
    }
    public void MoreGame()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Brivaro+Games");
    }
    private void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(Click);
    }
    public void Setting()
    {
        playClickSound();    
        SettingDialog.SetActive(true);
    }
    public void SteeringControls()
    {
        playClickSound();
        UnityAdsHelper.ShowAd();
        RCC_Settings.Instance.useSteeringWheelForSteering = true;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        SettingDialog.SetActive(false);
    }
    public void TiltControls()
    {
        SettingDialog.SetActive(false); playClickSound();
        UnityAdsHelper.ShowAd();
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
    }
    public void TouchButtonsControls()
    {
        SettingDialog.SetActive(false); playClickSound();
        UnityAdsHelper.ShowAd();
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
