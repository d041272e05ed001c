using UnityEngine;

/// <summary>
/// Removes itself when its trigger touches an object tagged "Pared".
/// </summary>
public class ElementosManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Pared")
        {
            Destroy(this.gameObject);
        }
    }
}
