/*
 * Trigger on the truck's parking spots that switches a level from driving to moving on foot by
 * toggling objects held on the shared GameManager. When cube enters, the truck is frozen, the view
 * switches to the animal camera and controller, the driving controls are hidden and the animal's
 * path is lit. When cubedone enters at the delivery spot, the same switch happens, and the animal
 * is also unparented from the truck, its animation is turned back on, the current level's
 * loaded-animal model is hidden and the finished path is shown.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Parking : MonoBehaviour {
    public GameManager manager;
    public GameObject cube;
    public GameObject cubedone;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject == cube)
        {
            // A kinematic rigidbody stops physics from moving the truck while the player controls
            // the animal; animalparking sets it back to false when the animal is loaded.
            manager.Truck.GetComponent<Rigidbody>().isKinematic = true;
            manager.carcam.SetActive(false);
            manager.neoncpath.SetActive(false);
            manager.neonApath.SetActive(true);
            manager.neoncpathDone.SetActive(false);
            manager.neonApathDone.SetActive(false);
            manager.animalcam.SetActive(true);
            manager.animal.GetComponent<ThidPersonExampleController>().enabled = true;
            manager.TruckArrow.SetActive(false);
            manager.Arrow1.SetActive(true);
            manager.animalcontroler.SetActive(true);
            manager.gas.SetActive(false);
            manager.brake.SetActive(false);
            manager.controls.SetActive(false);

        }
        if (other.gameObject == cubedone)
        {
            manager.Truck.GetComponent<Rigidbody>().isKinematic = true;
            manager.animal.transform.parent = null;
            manager.carcam.SetActive(false);
            manager.neoncpath.SetActive(false);
            manager.neonApath.SetActive(false);
            manager.neoncpathDone.SetActive(false);
            manager.neonApathDone.SetActive(true);
            manager.animalcam.SetActive(true);
            manager.animal.GetComponent<ThidPersonExampleController>().enabled = true;
            manager.animal.GetComponent<Animation>().enabled = true;
            manager.TruckArrow.SetActive(false);
            manager.Arrow1.SetActive(true);
            manager.AnimalsLoaded[PlayerPrefs.GetInt("level")].SetActive(false);
            manager.animal.SetActive(true);
            manager.animalcontroler.SetActive(true);
            manager.gas.SetActive(false);
            manager.brake.SetActive(false);
            manager.controls.SetActive(false);

        }
    }
}
