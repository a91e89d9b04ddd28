/*
 * Handles the level-selection buttons: each one shows an ad, plays the click clip and then loads a
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
    public AudioClip Click;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void LevelToLoad(int Lvl)
    {
        UnityAdsHelper.ShowAd();
        playClickSound();
        // The level index is saved under "level" so that scripts in later scenes, such as the
        // parking triggers and the follow camera, can read it back as an array index.
        PlayerPrefs.SetInt("level", Lvl);
        SceneManager.LoadScene("loading");
    }
    public void back()
    {
        playClickSound();
        UnityAdsHelper.ShowAd();
        SceneManager.LoadScene("MainManu");
    }
    private void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(Click);
    }
}
