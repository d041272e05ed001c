using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds a level button's label, unlock value and three star objects, which LevelsManager fills in.
/// </summary>
public class LevelButton : MonoBehaviour {

    public Text LevelText;
    public int UnLocked;
    public GameObject Star1, Star2, Star3;

}
