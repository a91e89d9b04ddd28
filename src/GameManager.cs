using UnityEngine;
using UnityEngine.UI;

// The level's objects, wired in the scene, that Parking, animalparking and SmoothFollow use.
public class GameManager : MonoBehaviour {
    public GameObject Truck;
    public GameObject carcam, animalcam;
    public GameObject animal;
    public GameObject neoncpath, neonApath, neoncpathDone, neonApathDone;
    public GameObject TruckArrow, Arrow1;
    public GameObject animalcontroler, gas, brake, controls;
    public GameObject levelcomplete;
    // One entry per level: the walking animal and its copy riding the truck.
    public GameObject[] Animals;
    public GameObject[] AnimalsLoaded;
    public int curentearning;
    public Text coins;
}
