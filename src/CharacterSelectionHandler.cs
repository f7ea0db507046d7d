/*
 * Runs the character selection screen for two characters. c1 and c2 track which character is
 * shown, and PlayerPrefs "lu" mirrors that as 0 or 1. "Chara123" equal to 1 marks the second
 * character as bought, and "CurrentCash" holds the coins. OnBuy spends 500 coins to unlock it,
 * OnButton switches characters or leaves the screen, and Update keeps the coin count and the buy
 * and reward panels in step with the stored values. Leaving the screen and asking for a reward
 * both call methods on the current Android activity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CharacterSelectionHandler : MonoBehaviour
{
   
    
    
    
    /// <summary>
    /// After OnEnable exactly one of c1 and c2 is true, and every switch flips both together.
    /// </summary>
    private bool c1 = true;
    private bool c2;
    /// <summary>
    /// Needs at least two entries: index 0 is the free character and index 1 the one unlocked by
    /// purchase.
    /// </summary>
    public GameObject[] characters;
    
    
    public GameObject levelScreen;
    public GameObject loadingScreen;
    public GameObject nextButton;
    public GameObject lowCoins;
    
    public GameObject coins;
    public GameObject characterProperties;
    public AudioClip buttonSound;
    public GameObject mainMenu;
    public GameObject characterPreview;
    public GameObject lookMai;
    void Start()
    {


    }
    /// <summary>
    /// Each opening restarts on the first character, shown, with "lu" back at 0, which shows the
    /// next button.
    /// </summary>
    private void OnEnable()
    {
        c1 = true;
        c2 = false;
        characters[0].SetActive(true);
        characters[1].SetActive(false);
        PlayerPrefs.SetInt("lu", 0);
        Debug.Log(PlayerPrefs.GetInt("Chara123")+"Chara123");
        if (PlayerPrefs.GetInt("Chara123") == 1)
        {
            nextButton.SetActive(true);
        }
        // "lu" was set to 0 just above, so this branch runs on every enable and the next button is
        // shown for the first character.
        if (PlayerPrefs.GetInt("lu")==0)
        {
            nextButton.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        coins.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentCash").ToString();
        if (PlayerPrefs.GetInt("Chara123")==1)
        {
            characterProperties.SetActive(false);
        }
        // The watch-ad panel is offered whenever the player cannot afford the 500-coin price.
        if (PlayerPrefs.GetInt("CurrentCash")<500)
        {
            lookMai.SetActive(true);
        }
        else
        {
            lookMai.SetActive(false);
        }
    }
    public void LookReward()
    {
        // Calls a Java method named "Reward" on the running activity through Unity's Android
        // bridge, so this only works in an Android player.
        using (AndroidJavaClass androidPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = androidPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("Reward");

            }
        }
    }
    public void OnBuy()
    {
        Debug.Log("购买");
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // With too little cash nothing changes except a log line; the lowCoins panel is only ever
        // hidden here.
        if (PlayerPrefs.GetInt("CurrentCash") >= 500)
        {
            nextButton.SetActive(true);
            lowCoins.SetActive(false);
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") - 500);
            PlayerPrefs.SetInt("Chara123", 1);
            Debug.Log(PlayerPrefs.GetInt("Chara123"));
            characterProperties.SetActive(false);
        }
        else { Debug.Log("Low Cash"); }
        
    }
    public void OnButton(string name)
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // NextCharacter and PreviousCharacter do the same thing, since with two characters either
        // direction simply toggles between them.
        if (name=="NextCharacter")
        {
            if (c1)
            {
                characters[0].SetActive(false);
                characters[1].SetActive(true);
                // On the second character, the next button is offered only once "Chara123" is 1.
                if (PlayerPrefs.GetInt("Chara123") == 1)
                {
                    nextButton.SetActive(true);
                }
                else {
                    nextButton.SetActive(false);
                }
                c1 = false;
                c2 = true;
                PlayerPrefs.SetInt("lu", 1 );
            }
            else if (c2)
            {
                characters[1].SetActive(false);
                characters[0].SetActive(true);
                // "lu" was set to 1 when the second character was shown, so returning to the first
                // normally brings the button back.
                if (PlayerPrefs.GetInt("lu") == 1 )
                {
                    nextButton.SetActive(true);
                    Debug.Log("判断c2");
                }
                else
                {
                    nextButton.SetActive(false);
                }
                
                c2 = false;
                c1 = true;
               
                PlayerPrefs.SetInt("lu", 0);
            }

        }else if (name=="PreviousCharacter")
        {
            if (c1)
            {
                characters[0].SetActive(false);
                characters[1].SetActive(true);
                if (PlayerPrefs.GetInt("Chara123") == 1)
                {
                    nextButton.SetActive(true);
                }
                else
                {
                    nextButton.SetActive(false);
                }
                c1 = false;
                c2 = true;
                PlayerPrefs.SetInt("lu", 1);
               
            }
            else if (c2)
            {
                characters[1].SetActive(false);
                characters[0].SetActive(true);
                if (PlayerPrefs.GetInt("lu") == 1)
                {
                    nextButton.SetActive(true);
                }
                else
                {
                    nextButton.SetActive(false);
                }
                c2 = false;
                c1 = true;
               
                PlayerPrefs.SetInt("lu",0);
            }
        }
        else if (name=="Next")
        {
            if (c1)
            {
                
                // characterIndex is 1-based: 1 for the first character, 2 for the second.
                StaticClass.characterIndex = 1;
                
            }
            if (c2)
            {
                StaticClass.characterIndex = 2;
            }
            levelScreen.SetActive(true);
            characterPreview.SetActive(false);
            this.gameObject.SetActive(false);
            Debug.Log("下一步");
            using (AndroidJavaClass androidPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = androidPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("Move");

                }
            }


        }
        else if (name=="Back")
        {
            Debug.Log("返回");
            // The sound plays on the main menu's AudioSource because this object is deactivated on
            // the next lines, which would stop its own source.
            mainMenu.GetComponent<AudioSource>().PlayOneShot(buttonSound);
            mainMenu.SetActive(true);
            this.gameObject.SetActive(false);
            using (AndroidJavaClass androidPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = androidPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("Move");

                }
            }
        }
    }


}
