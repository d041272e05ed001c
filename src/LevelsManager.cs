/*
 * Builds the level-select list with one button per LevelList entry. A button is unlocked when the
 * PlayerPrefs key Level plus its label is 1, and it shows as many stars as the matching _stars key
 * holds. Clicking a button loads the scene named Level plus the label. After building, SaveAll
 * writes every tagged button's unlock value back, so entries unlocked in the inspector are stored
 * too.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelsManager : MonoBehaviour {

    public GameObject button;
    public Transform Spacer;
    public List<Level> LevelList;

    [System.Serializable]
    public class Level
    {
        public string LevelText;
        public int UnLoked;
        public bool IsInteractable;

    }

    // Use this for initialization
    void Start () {
        FillList();
	}
    //Metodo para rellenar la lista.
    void FillList()
    {
        foreach (Level l in LevelList)
         {
            GameObject newbutton = Instantiate(button);
            LevelButton _button = newbutton.GetComponent<LevelButton>();
            _button.LevelText.text = l.LevelText;
            // For example, label 2 reads the key Level2, which the level managers set when a round
            // earns at least one star.
            if (PlayerPrefs.GetInt(("Level") + _button.LevelText.text) == 1)
            {
                l.UnLoked = 1;
                l.IsInteractable = true;
            }
            _button.UnLocked = l.UnLoked;
            _button.GetComponent<Button>().interactable = l.IsInteractable;

            // _button is declared inside the loop, so each listener keeps its own button and loads
            // its own level.
            _button.GetComponent<Button>().onClick.AddListener(() => {
                LoadLevels("Level" + _button.LevelText.text);
            });

            // A stars value of 0 or a missing key leaves the star objects as the prefab has them.
            if (PlayerPrefs.GetInt(("Level") + _button.LevelText.text +"_stars") == 1)
            {
                _button.Star1.SetActive(true);
                _button.Star2.SetActive(false);
                _button.Star3.SetActive(false);

            }
            if (PlayerPrefs.GetInt(("Level") + _button.LevelText.text + "_stars") == 2)
            {
                _button.Star1.SetActive(true);
                _button.Star2.SetActive(true);
                _button.Star3.SetActive(false);

            }
            if (PlayerPrefs.GetInt(("Level") + _button.LevelText.text + "_stars") == 3)
            {
                _button.Star1.SetActive(true);
                _button.Star2.SetActive(true);
                _button.Star3.SetActive(true);

            }
            
            newbutton.transform.SetParent(Spacer);
            // SetParent keeps the world scale by default, so the local scale is set back to 1.
            newbutton.transform.localScale = new Vector3(1, 1, 1);
        }
        SaveAll();
    }

    //Metodo para salvar
    void SaveAll() {
        // Only objects tagged LevelButton are saved, so the button prefab needs that tag.
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("LevelButton");
        foreach (GameObject button in buttons) {
            LevelButton _button = button.GetComponent<LevelButton>();
            PlayerPrefs.SetInt("Level" + _button.LevelText.text, _button.UnLocked);
        }
    }

    void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

    void LoadLevels(string value)
    {
        SceneManager.LoadScene(value);
    }

    public void menuatras() {
        SceneManager.LoadScene("Menu");
    }
}
