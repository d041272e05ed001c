/*
 * Runs one timed round of level 2: a 5-second intro, a countdown while the shared pauselvl2 flag
 * is clear, then a results screen with stars, and an outro that returns to the level menu. State
 * passes through PlayerPrefs keys so other scripts can see it. preescena marks the intro as over,
 * and pauselvl2 stops play when time runs out or when another script sets it. Collision handlers
 * elsewhere change tiempo, tiempototal, score, sol and luces directly, and Wireframe forwards to
 * the camera's CameraWireFrame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level2Manag : MonoBehaviour {

    public float tiempo, tiempototal;

    public int score;
    public GameObject camara;
    public bool siperdio;
    public Scrollbar barratiempo;
    public Text lblscore;
    public GameObject btnnext;
    public Animator scoreanim;
    public Animator btnanimator;
    public Animator starsanimator;
    public int SceneChange;

    //Luces aumentadas
    public GameObject luces;
    public GameObject sol;

    public GameObject interfaz;
    public GameObject btnAtras;

    //Vars preescena
    public bool preescena;
    public GameObject preescen,postescen;
    public float timerpre, timermaxpre;
    public float timerpost, timermaxpost;
    public bool post;

    public Text scoretxt;

    // Use this for initialization
    void Start () {

        //preescena
        post = false;
        postescen.SetActive(false);
        // This is reset on every load because PlayerPrefs values survive scene changes, and a
        // stale 1 would skip the intro.
        PlayerPrefs.SetInt("preescena", 0);
        timermaxpre = 5;
        timerpre = 0;
        timermaxpost = 5;
        timerpost = 0;


        sol.SetActive(true);
        luces.SetActive(false);
        // The inspector value of tiempo is the starting time and the first full-bar reference.
        tiempototal = tiempo;
        siperdio = true;
        interfaz = GameObject.FindGameObjectWithTag("lvl2UI");
        interfaz.SetActive(false);
        camara = GameObject.FindGameObjectWithTag("MainCamera");
        // Cleared so that a pause left over from the last round does not stop this one.
        PlayerPrefs.SetInt("pauselvl2", 0);
       
    }
	
	// Update is called once per frame
	void Update ()
    {
        scoretxt.text = score.ToString(); 

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MenuLevels");
        }
        if (post==true)
        {
            postescen.SetActive(true);
            postescen.GetComponent<Animator>().enabled = true;
            timerpost += Time.deltaTime;
            if (timerpost > timermaxpost)
            {
                SceneManager.LoadScene("MenuLevels");
            }
        }

        // This runs every frame once the intro time has passed. The intro timer stops growing
        // because the else branch below no longer runs.
        if (timerpre > timermaxpre)
        {

            PlayerPrefs.SetInt("preescena", 1);
            preescen.SetActive(false);
        }

        if (PlayerPrefs.GetInt("preescena") == 1)
        {
            if (PlayerPrefs.GetInt("pauselvl2") != 1)
            {
                tiempo -= Time.deltaTime;
                // This is the fraction of the bar left, so 30 s of 60 gives a size of 0.5.
                barratiempo.size = (tiempo * 1) / (tiempototal);
                if (tiempo <= 0)
                {
                    Debug.Log("Puntuar");
                    PlayerPrefs.SetInt("pauselvl2", 1);
                    // Moving the camera's wireframe counter to its limit ends any running
                    // wireframe span on the camera's next Update.
                    camara.GetComponent<CameraWireFrame>().tiempoinicial = camara.GetComponent<CameraWireFrame>().tiempofinal;
                }
            }
            else
            {
                // siperdio makes the results screen and the star save happen only once, even
                // though this branch is reached on every paused frame.
                if (siperdio == true)
                {
                    siperdio = false;
                    Mostrarinterfaz();
                    Puntuarpuntos();
                }
            }
        }
        else
        {
            timerpre += Time.deltaTime;
        }



    }

    void Puntuarpuntos()
    {

        lblscore.text = score.ToString();
        scoreanim.SetBool("showscore", true);
        int nstars = numstars(score);
        StartCoroutine(breaktime(nstars));
        // Both coroutines are timed from this call, so the star count reaches the animator after 1
        // s and the buttons show after 2 s.
        StartCoroutine(breakbotones(nstars));
        // Keeps the best result: stores only when not worse than the stored stars.
        if (PlayerPrefs.GetInt("Level" + (SceneChange - 1) + "_stars") <= nstars)
        {
            PlayerPrefs.SetInt("Level" + (SceneChange - 1) + "_stars", nstars);
        }
    }

    IEnumerator breaktime(int numestrellas)
    {
        yield return new WaitForSeconds(1f);
        starsanimator.SetInteger("numstars", numestrellas);
    }

    IEnumerator breakbotones(int numestrellas)
    {
        yield return new WaitForSeconds(2f);
        // With zero stars the next-level button stays hidden when the buttons appear.
        if (numestrellas == 0)
        {
            btnnext.SetActive(false);
        }
        btnanimator.SetBool("showboton", true);
    }

    /// <summary>
    /// Maps the score to stars and, for any nonzero result, sets the Level key that the level menu
    /// reads to unlock a level. A score of exactly 1000 gives 0, 2500 gives 1, 4000 gives 2, and
    /// 6000 or more gives 3.
    /// </summary>
    int numstars(int score)
    {
        if (score > 1000 && score < 3000)
        {
            PlayerPrefs.SetInt("Level" + SceneChange, 1);
            return 1;
        }
        else
        {
            if (score >= 3000 && score < 6000)
            {
                PlayerPrefs.SetInt("Level" + SceneChange, 1);
                return 2;
            }
            else
            {
                if (score >= 6000)
                {
                    PlayerPrefs.SetInt("Level" + SceneChange, 1);
                    return 3;
                }
                return 0;

            }
        }
    }

    void Mostrarinterfaz()
    {
        scoretxt.gameObject.SetActive(false);
        interfaz.SetActive(true);
        btnAtras.SetActive(false);
        barratiempo.gameObject.SetActive(false);

    }

    public void Wireframe(float tiempo)
    {
        camara.GetComponent<CameraWireFrame>().tiempowire(tiempo);
    }

    public void returnMenu()
    {
        SceneManager.LoadScene("MenuLevels");
    }

    public void Repeat()
    {
        int scene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// This only starts the outro. Update then shows postescen and loads the level menu once
    /// timerpost passes 5 s.
    /// </summary>
    public void Next()
    {
        btnAtras.SetActive(false);
        post = true;
    }
}
