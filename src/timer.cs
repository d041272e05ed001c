/*
 * On start, stores a star result for the level before SceneChange and unlocks SceneChange through
 * numstars, then loads build index 2 after tiempo seconds. With the defaults, a score of 10000
 * gives 2 stars in Level1_stars and sets Level2 to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class timer : MonoBehaviour {

    public int actual;
    public int score = 10000;
    public int SceneChange = 2;

    public float tiempo=3;


	// Use this for initialization
	void Start () {
        actual = SceneManager.GetActiveScene().buildIndex;
        // numstars runs before the save, so the unlock key is written first.
        PlayerPrefs.SetInt("Level" + (SceneChange-1) + "_stars", numstars(score));
        // Inside this class the name Time means the coroutine below, so UnityEngine.Time would
        // need its full name here.
        StartCoroutine(Time());
        
    }
	
	// Update is called once per frame
	void Update () {

	}

    IEnumerator Time()
    {
        yield return new WaitForSeconds(tiempo);
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Thresholds: 1 to 9999 gives 1 star, 10000 to 19999 gives 2, 20000 and up gives 3; 0 gives 0.
    /// </summary>
    int numstars(int score)
    {
        if (score > 0 && score < 10000)
        {
            PlayerPrefs.SetInt("Level" + SceneChange, 1);
            return 1;
        }
        else
        {
            if (score >= 10000 && score < 20000)
            {
                PlayerPrefs.SetInt("Level" + SceneChange, 1);
                return 2;
            }
            else
            {
                if (score >= 20000)
                {
                    PlayerPrefs.SetInt("Level" + SceneChange, 1);
                    return 3;
                }
                return 0;
            }
        }
    }
}
