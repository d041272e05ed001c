/*
 * Applies the effect of whatever this object touches to the Level2Manag component on the object
 * named Level2Manager. Two tags add or remove 15 seconds of time, most other tags add score,
 * lvl2retamax turns on a 10-second camera wireframe, and lvl2serpentina turns sol off and luces
 * on. Each handled object is destroyed. Touching the object named Control sets the shared
 * pauselvl2 flag, which Level2Manag treats as the end of the round.
 */
using UnityEngine;

public class EsferaCollision : MonoBehaviour {

    public GameObject manager;
	// Use this for initialization
	void Start () {

        // The lookup by name happens once at start, and every collision case depends on this
        // object existing and carrying Level2Manag.
        manager = GameObject.Find("Level2Manager");
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("pauselvl2")!=1)
        {

        }

    }

    void OnCollisionEnter(Collision coll)
    {
        colisionconelemento(coll.gameObject);
    }

    void colisionconelemento(GameObject coll)
    {
        Debug.Log("entro" + coll.name);
        if (coll.name == "Control")
        {
            // This only sets the flag, so a Control object that also has one of the tags below
            // still gets that tag's effect.
            PlayerPrefs.SetInt("pauselvl2", 1);
        }

        switch (coll.tag)
        {
            case "lvl2cervezaconespuma":
                {
                    manager.GetComponent<Level2Manag>().tiempo += 15;
                    // Raising the total along with the time keeps the time bar ratio at most 1.
                    // With tiempo 50 and total 60, adding 15 gives 65, which becomes the new
                    // total.
                    if (manager.GetComponent<Level2Manag>().tiempo > manager.GetComponent<Level2Manag>().tiempototal)
                    {
                        manager.GetComponent<Level2Manag>().tiempototal = manager.GetComponent<Level2Manag>().tiempo;
                    }
                    Destroy(coll);
                    break;
                }
            case "lvl2cervezasinespuma":
                {
                    // The total is not lowered, so the bar just shrinks, and time may fall to zero
                    // or below, which ends the round on a later Level2Manag Update.
                    manager.GetComponent<Level2Manag>().tiempo -= 15;

                    Destroy(coll);
                    break;
                }
            case "lvl2retamax":
                {
                    manager.GetComponent<Level2Manag>().Wireframe(10);

                    Destroy(coll);
                    break;
                }
            case "lvl2confites":
                {
                    manager.GetComponent<Level2Manag>().score += 250;

                    Destroy(coll);
                    break;
                }
            case "lvl2globos":
                {
                    manager.GetComponent<Level2Manag>().score += 150;
                    Destroy(coll);
                    break;
                }
            case "lvl2cohetillos":
                {
                    manager.GetComponent<Level2Manag>().score += 500;

                    Destroy(coll);
                    break;
                }
            case "lvl2vino":
                {
                    manager.GetComponent<Level2Manag>().score += 250;

                    Destroy(coll);
                    break;
                }
            case "lvl2habas":
                {
                    manager.GetComponent<Level2Manag>().score += 250;

                    Destroy(coll);
                    break;
                }
            case "lvl2flores":
                {
                    manager.GetComponent<Level2Manag>().score += 500;

                    Destroy(coll);
                    break;
                }
            case "lvl2serpentina":
                {
                    manager.GetComponent<Level2Manag>().score += 1000;
                    manager.GetComponent<Level2Manag>().sol.SetActive(false);
                    manager.GetComponent<Level2Manag>().luces.SetActive(true);

                    Destroy(coll);
                    break;
                }
        }
    }
}
