using UnityEngine;

public class controlManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            Debug.Log("Perdio");
            PlayerPrefs.SetInt("pauselvl2", 1);
        }
    }
}
