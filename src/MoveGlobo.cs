/*
 * Moves this object sideways under horizontal input, wraps it from one screen edge to the other,
 * and applies the tagged objects it collides with to LevelManager. Collisions change the countdown
 * by 10 s, add score, or slow every Piso object for 5 s, and a Pared trigger sets pauselvl1, which
 * stops the round. The slow-down works by rewriting the velocidad of every object tagged Piso each
 * frame. During the slow span that is a tenth of the vertical speed, and otherwise it is the speed
 * read from one Piso at Start.
 */
using UnityEngine;

public class MoveGlobo : MonoBehaviour {

    public float velocidad;
    public Vector2 salto;
    public LevelManager manager;
    public bool irmaslento, tiempoLentitud;
    /// <summary>
    /// This is the normal speed, copied from one Piso at Start, and every Piso is set back to it on
    /// each frame outside a slow span.
    /// </summary>
    public Vector2 velocidadanterior;
    float timerx, maxtimer;

    GameObject[] pisos;

    // Use this for initialization
    void Start () {
        // At least one object tagged Piso with MoveObjects must exist at scene start for this line
        // to succeed.
        velocidadanterior = GameObject.FindGameObjectWithTag("Piso").GetComponent<MoveObjects>().velocidad;
        pisos = GameObject.FindGameObjectsWithTag("Piso");
        irmaslento = tiempoLentitud = false;
        timerx = 0;
        maxtimer = 5;
        manager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(PlayerPrefs.GetInt("preescena")==1 && PlayerPrefs.GetInt("pauselvl1")!= 1)
        {
            float movX = Input.GetAxis("Horizontal") * velocidad;
            transform.Translate(Vector3.right * movX);

            // Wrap-around: passing x -11 puts the object at x 10, and passing 11 puts it at -10,
            // so it reappears just inside the other edge. z is also set to 0.
            if (transform.position.x < -11f)
            {
                transform.position = new Vector3(10, transform.position.y, 0);
            }
            if (transform.position.x > 11f)
            {
                transform.position = new Vector3(-10, transform.position.y, 0);
            }
            //Movimiento espera y paso de pisos
            if (irmaslento == true)
            {
                // Piso objects are found again each frame so that ones spawned during the span are
                // slowed too.
                pisos = GameObject.FindGameObjectsWithTag("Piso");
                timerx += Time.deltaTime;


                if (timerx < maxtimer)
                {
                    pisos = GameObject.FindGameObjectsWithTag("Piso");
                    detenerpisos();
                }
                else
                {
                    // After 5 s the timer resets, and the next frame restores the normal speed
                    // through the else branch.
                    timerx = 0;
                    irmaslento = false;
                }
            }
            else
            {
                pisos = GameObject.FindGameObjectsWithTag("Piso");
                foreach (GameObject piso in pisos)
                {
                    piso.GetComponent<MoveObjects>().velocidad = velocidadanterior;
                }
            }

        }
    }


    void detenerpisos()
    {
        Vector2 vel = velocidadanterior;
        // Only y is divided, so a speed of (0, 2) becomes (0, 0.2) while x is kept.
        vel.y = velocidadanterior.y / 10;
        foreach (GameObject piso in pisos)
        {
            piso.GetComponent<MoveObjects>().velocidad = vel;
        }
    }

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("pause") != 1)
        {

        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Pared")
        {
            Debug.Log("Perdio");
            // Touching a Pared trigger ends the round, because LevelManager sees the flag and
            // shows the results.
            PlayerPrefs.SetInt("pauselvl1", 1);
        }

    }

    void OnCollisionEnter2D(Collision2D coll)
    {


        switch (coll.gameObject.tag)
        {
            case "lvl1cocaclara":
                {
                    // This changes the countdown directly, while LevelManager's bar keeps dividing
                    // by the unchanged timertotal.
                    manager.timer += 10;
                    if (manager.c_CocaClara <= 3)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
            case "lvl1cocaoscura":
                {
                    manager.timer -= 10;
                    if (manager.c_CocaOscura <= 1)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
            case "lvl1vino":
                {
                    manager.score += 250;

                    if (manager.c_Lana <= 3)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
            case "lvl1lana":
                {
                    manager.score += 250;
                    if (manager.c_Herradura <= 1)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
            case "lvl1herradura":
                {
                    // A second lvl1herradura during a slow span keeps the running timer rather
                    // than restarting it, because timerx is not reset here.
                    irmaslento = true;
                    Debug.Log("entrro");
                    pisos = GameObject.FindGameObjectsWithTag("Piso");
                    {
                        if (manager.c_Vino <= 2)
                        {

                        }
                        Destroy(coll.gameObject);
                        break;
                    }
                }
            case "lvl1papelblanco":
                {
                    manager.score += 500;
                    if (manager.c_PapelBlanco <= 3)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
            case "lvl1papelpicado":
                {
                    manager.score += 250;
                    if (manager.c_PapelPicado <= 3)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
            case "lvl1hormiga":
                {
                    manager.score += 100;
                    if (manager.c_Hormiga <= 3)
                    {

                    }
                    Destroy(coll.gameObject);
                    break;
                }
        }

    }

}
