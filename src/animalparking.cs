/*
 * Trigger zones on the animal's route that run the rest of a level through the shared GameManager.
 * When acube enters, the animal is put onto the truck: truck physics is restored, the animal is
 * parented to the truck and replaced by the level's loaded-animal model, and the driving camera,
 * arrow and controls come back. When acubedone enters, the level ends: the reward is paid, the
 * completion panel is shown and the view switches back to driving.
 */
using UnityEngine;

public class animalparking : MonoBehaviour {
    public GameManager manager;
    public GameObject acube;
    public GameObject acubedone;
    // Use this for initialization
    void Start () {
        // Earnings are read once at start and kept in curentearning, so the reward added below
        // goes onto the saved total.
        manager.curentearning = PlayerPrefs.GetInt("Earning");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == acube)
        {
            manager.Truck.GetComponent<Rigidbody>().isKinematic = false;
            manager.carcam.SetActive(true);
            // Parenting keeps the hidden animal moving with the truck, so that Parking can
            // unparent it at the destination.
            manager.animal.transform.parent = manager.Truck.transform;
            manager.animalcam.SetActive(false);
            manager.animal.GetComponent<ThidPersonExampleController>().enabled = false;
            manager.animal.GetComponent<Animation>().enabled = false;
            manager.neoncpath.SetActive(false);
            manager.neonApath.SetActive(false);
            manager.neoncpathDone.SetActive(true);
            manager.neonApathDone.SetActive(false);
            manager.TruckArrow.SetActive(true);
            manager.Arrow1.SetActive(false);
            manager.AnimalsLoaded[PlayerPrefs.GetInt("level")].SetActive(true);
            manager.animal.SetActive(false);
            manager.animalcontroler.SetActive(false);
            manager.gas.SetActive(true);
            manager.brake.SetActive(true);
            manager.controls.SetActive(true);

        }
        if (other.gameObject == acubedone)
        {
            UnityAdsHelper.ShowAd();
            // Each completion adds 250 and saves it at once; a total of 1000 becomes 1250 in both
            // the preference and the coins label.
            manager.curentearning = manager.curentearning + 250;
            PlayerPrefs.SetInt("Earning", manager.curentearning);
            manager.coins.text = manager.curentearning.ToString();
            manager.levelcomplete.SetActive(true);
            manager.neoncpath.SetActive(false);
            manager.neonApath.SetActive(false);
            manager.neoncpathDone.SetActive(false);
            manager.neonApathDone.SetActive(false);
            manager.animal.GetComponent<ThidPersonExampleController>().enabled = false;
            manager.animal.GetComponent<Animation>().enabled = false;
            manager.carcam.SetActive(true);
            manager.animalcam.SetActive(false);
            manager.TruckArrow.SetActive(true);
            manager.Arrow1.SetActive(false);
            manager.animalcontroler.SetActive(false);
            manager.gas.SetActive(true);
            manager.brake.SetActive(true);
            manager.controls.SetActive(true);


        }
    }
}
