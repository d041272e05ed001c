using UnityEngine;

public class controlManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Unity calls OnCollisionEnter, not OnCollision, so this handler is never called by the
    /// engine.
    /// </summary>
    void OnCollision(Collision coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            Debug.Log("Perdio");
            PlayerPrefs.SetInt("pauselvl2", 1);
        }
    }
}
