/*
 * Runs one timed round of level 1 in the same way as Level2Manag, but on the pauselvl1 flag: a
 * 5-second intro, a countdown while play is not paused, a one-time results screen with stars, and
 * an outro that loads the scene named Level2. MoveGlobo changes timer and score on collisions and
 * sets pauselvl1 on touching a Pared trigger. MoveObjects and SpawnPisos stand still while
 * preescena is not 1 or pauselvl1 is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    /// <summary>
    /// These per-tag counters are reset in Start and read by MoveGlobo's collision cases.
    /// </summary>
    public int c_CocaClara,c_CocaOscura, c_Lana, c_Herradura, c_Vino, c_PapelBlanco, c_PapelPicado, c_Hormiga;
    public int score;
    public float timertotal = 1,timer;
    public int puntosTiempo;
    public GameObject interfaz;
    
    public bool siperdio;
    public Text lblscore, lblscoregame;
    public Animator scoreanim;
    public Animator starsanimator;
    public Animator btnanimator;
    public int SceneChange;
    public GameObject btnAtras, btnmen, btnrep, btnnext;
    public Scrollbar barratiempo;

    //Vars preescena
    public bool preescena;
    public GameObject preescen, postescen;
    public float timerpre, timermaxpre;
    public float timerpost, timermaxpost;
    public bool post;
    
    // Use this for initialization
    void Start () {
        //preescena
        
        post = false;
        postescen.SetActive(false);
        // This is reset on every load because PlayerPrefs keeps the value across scenes, and the
        // other level-1 scripts wait for it to become 1.
        PlayerPrefs.SetInt("preescena", 0);
        timermaxpre = 5;
        timerpre = 0;
        timermaxpost = 5;
        timerpost = 0;

        interfaz = GameObject.FindGameObjectWithTag("lvl1UI");
        Ocultarinterfaz();

        // The timer value set in the inspector is the full length, so the bar starts at 1.
        timertotal = timer;
        siperdio = true;
        barratiempo.value = 1;

        // Cleared so that a pause from a previous round does not freeze this one.
        PlayerPrefs.SetInt("pauselvl1", 0);

        c_CocaClara = c_CocaOscura = c_Lana = c_Herradura = c_Vino= c_PapelBlanco = c_PapelPicado = c_Hormiga=  0;

    }

    void Ocultarinterfaz() {
        interfaz.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        lblscoregame.text = score.ToString();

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
                SceneManager.LoadScene("Level2");
            }
        }

        if (timerpre > timermaxpre)
        {
            PlayerPrefs.SetInt("preescena", 1);
            preescen.SetActive(false);
        }

        if (PlayerPrefs.GetInt("preescena") == 1)
        {
            if (PlayerPrefs.GetInt("pauselvl1") != 1)
            {
                timer -= Time.deltaTime;
                // This is the bar fraction left, so 20 s of a 40 s total gives 0.5. timertotal is
                // not raised when MoveGlobo adds time.
                barratiempo.size = (timer * 1) / (timertotal);
                if (timer <= 0)
                {
                    Debug.Log("Puntuar");
                    // Only the flag changes here, and the results run on a later frame through the
                    // else branch below.
                    PlayerPrefs.SetInt("pauselvl1", 1);
                }
            }
            else
            {
               // siperdio limits the results screen and the star save to one run per round.
               if(siperdio == true)
                {
                    siperdio = false;
                    Mostrarinterfaz();
                    Puntuarpuntos();
                }
            }
        }else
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
        // The star count reaches the animator after 1 s and the buttons show after 2 s.
        StartCoroutine(breakbotones(nstars));
        // Keeps the best result: stores only when not worse than the stored stars.
        if (PlayerPrefs.GetInt("Level" + (SceneChange - 1) + "_stars") <= nstars)
        {
            // The stars key is for the level before SceneChange, while numstars unlocks
            // SceneChange itself. With SceneChange 2, this writes Level1_stars and numstars sets
            // Level2 to 1.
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
        // Zero stars keeps the next-level button hidden when the buttons appear.
        if (numestrellas == 0)
        {
            btnnext.SetActive(false);
        }
        btnanimator.SetBool("showboton", true);
    }

    void Mostrarinterfaz()
    {
        lblscoregame.gameObject.SetActive(false);
        interfaz.SetActive(true);
        btnAtras.SetActive(false);
        barratiempo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps score to stars and unlocks the level key for SceneChange on any nonzero result.
    /// Example: 1200 gives 1, 1700 gives 2, 2500 gives 3, 800 gives 0.
    /// </summary>
    int numstars(int score)
    {
        if (score > 999 && score < 1500)
        {
            PlayerPrefs.SetInt("Level" + SceneChange, 1);
            return 1;
        }
        else
        {
            if (score >= 1500 && score < 2000)
            {
                PlayerPrefs.SetInt("Level" + SceneChange, 1);
                return 2;
            }
            else
            {
                if(score >= 1999)
                {
                    PlayerPrefs.SetInt("Level" + SceneChange, 1);
                    return 3;
                }
                return 0;
            }
        }
    }

    public void returnMenu()
    {
        SceneManager.LoadScene("MenuLevels");
    }

    public void Repeat()
    {
        // Reloads the current scene by build index, and Start then resets the round state.
        int scene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(scene);
    }

    public void Next()
    {
        // This only starts the outro. Update shows postescen and loads Level2 once timerpost
        // passes 5 s.
        post = true;
    }

}
