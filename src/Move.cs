using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hunting player's state that the animals, Items and LevelModeTarget read. isEat holds while
/// the eat button's bar is full; isFirstDie becomes true when the hp bar empties, and Items sets
/// isDie when the player leaves after that.
/// </summary>
public class Move : MonoBehaviour
{
    public bool isEat;
    public bool isCreep;
    public bool isDie;
    public bool isFirstDie;
    private DrinkListener eatButton;
    private Image hpBar;
    void Start()
    {
        eatButton = GameObject.Find("eatButton").GetComponent<DrinkListener>();
        hpBar = GameObject.FindGameObjectWithTag("hp").GetComponent<Image>();
    }

    void Update()
    {
        isEat = eatButton.drinkBar.fillAmount >= 1;
        if (hpBar.fillAmount <= 0)
        {
            isFirstDie = true;
        }
    }
}
