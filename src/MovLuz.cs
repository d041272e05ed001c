using UnityEngine;

/// <summary>
/// Keeps the light distancia units above this object each frame.
/// </summary>
public class MovLuz : MonoBehaviour {

    public GameObject Luz;
    public float distancia;

	// Use this for initialization
	void Start () {
        	
	}
	
	// Update is called once per frame
	void Update () {
        Luz.transform.position = new Vector3(transform.position.x, transform.position.y + distancia, transform.position.z);
	}
}
