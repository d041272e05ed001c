/*
 * Draws this camera's view in wireframe for a set number of seconds. tiempowire starts the span,
 * Update counts elapsed time until it passes tiempofinal, and OnPreRender applies the flag before
 * each render.
 */
using UnityEngine;

public class CameraWireFrame : MonoBehaviour {

    public bool sw;
    public float tiempoinicial, tiempofinal;

	// Use this for initialization
	void Start () {
        sw = false;
        
    }
	
	// Update is called once per frame
	void Update () {
        if(sw==true){
            tiempoinicial += Time.deltaTime;
            if (tiempoinicial > tiempofinal)
            {
                sw = false;
                tiempoinicial = 0;
            }
        }
	}

    void OnPreRender()
    {
        GL.wireframe = sw;
    }

    void OnDestroy()
    {
        // GL.wireframe is global render state, so it is cleared here to keep it from carrying over
        // past this camera.
        GL.wireframe = false;
    }

    public void tiempowire(float tiempo)
    {
        tiempoinicial = 0;
        sw = true;
        tiempofinal = tiempo;
    }

}
