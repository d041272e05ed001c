using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the splash for 3 seconds, then loads the main menu.
/// </summary>
public class SplashController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(next());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator next()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Menu");
    }
}
