/*
 * Moves this object by velocidad per second in local space while the level-1 round runs, and
 * destroys it on leaving a Pared trigger. MoveGlobo rewrites velocidad to slow it.
 */
using UnityEngine;

public class MoveObjects : MonoBehaviour {

    public Vector3 velocidad;
    public bool sw_movimiento = true;

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(PlayerPrefs.GetInt("preescena")==1 && PlayerPrefs.GetInt("pauselvl1") != 1)
        {
            this.gameObject.transform.Translate(velocidad * Time.deltaTime);
        }
		
	}

    void OnTriggerExit2D(Collider2D coll)
    {
        Debug.Log(coll.gameObject.name);
        if(coll.gameObject.tag == "Pared")
        {
            Destroy(this.gameObject);
        }
    }
}
