using UnityEngine;

/// <summary>
/// Scrolls the menu background upward and jumps it back to y = -30 after y reaches 113, making a
/// loop.
/// </summary>
public class degrade : MonoBehaviour {

    public float velocidad;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(new Vector3(0, velocidad * Time.deltaTime, 0));

        if (transform.position.y >= 113) {
            transform.position = new Vector3(0, -30, 1);
        }


	}
}
