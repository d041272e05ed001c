/*
 * Tilts this object with W, A, S and D at 13 degrees per second while pauselvl2 is not 1. A and D
 * rotate around z, and W and S rotate around x.
 */
using UnityEngine;

public class MoveMaze : MonoBehaviour {

    public float velocidad;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(PlayerPrefs.GetInt("pauselvl2") != 1)
        {
            if (Input.GetKey("a")){
                transform.Rotate(new Vector3(0, 0, -13 * Time.deltaTime));
            }

            if (Input.GetKey("d"))
            {
                transform.Rotate(new Vector3(0, 0, 13 * Time.deltaTime));
            }

            if (Input.GetKey("w"))
            {
                transform.Rotate(new Vector3(-13 * Time.deltaTime, 0, 0));
            }

            if (Input.GetKey("s"))
            {
                transform.Rotate(new Vector3(13 * Time.deltaTime, 0, 0));
            }
        }

    }

}
