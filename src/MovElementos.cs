using UnityEngine;

/// <summary>
/// Rotates an item every frame while the second level is not paused.
/// </summary>
public class MovElementos : MonoBehaviour {

    
    public Vector3 velocidadElementos;

	// Use this for initialization
	void Start () {
        


	}
	
	// Update is called once per frame
	void Update () {
        if(PlayerPrefs.GetInt("pauselvl2") != 1)
        {
            // Rotation per frame, not per second, so speed depends on frame rate.
            transform.Rotate(velocidadElementos);
        }
	}


}
