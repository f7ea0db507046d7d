/*
 * Runs the menu panels together with the music and sensitivity sliders. Update pushes the slider
 * values into StaticClass and onto three AudioSources, and it maps the Android back key to a step
 * back between panels. OnButton takes a name string, switches panels, and for several names calls
 * a method on the current Android activity through JNI. OnLevelButton records the chosen level in
 * StaticClass.levelIndex before showing the loading object, and EmailUs opens a feedback mail that
 * carries device details.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuSceneHandler : MonoBehaviour
{

	public GameObject mainMenu;
	public GameObject exitScreen;
	public GameObject levelScreen;
	public GameObject loading;
	public GameObject settings;
	public GameObject characterScreen;
	public GameObject sensitivitySlider;
	public GameObject musicSlider;
	public AudioClip buttonSound;
	public GameObject controlGuide;
    public GameObject WatchVideo;

	bool once;
	public GameObject characterPreview;

	void OnEnable ()
	{
	}
	void Start ()
	{
	}
	/// <summary>
	/// Runs every frame. The MainCamera-tagged object is looked up by tag each time and must carry
	/// an AudioSource, as must this object and characterScreen.
	/// </summary>
	void Update ()
	{
		StaticClass.sensitivity = sensitivitySlider.GetComponent<Slider> ().value;
		StaticClass.music = musicSlider.GetComponent<Slider> ().value;
		GetComponent<AudioSource> ().volume = StaticClass.music;
		characterScreen.GetComponent<AudioSource> ().volume = StaticClass.music;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().volume = StaticClass.music;
		// Back-key handling follows the first active panel in this order: the main menu opens the
		// exit prompt, the character screen returns to the main menu, and the level screen returns
		// to the character screen with its preview. The else-if chain allows one step per press.
		if (mainMenu.activeSelf) {

			if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
				exitScreen.SetActive (true);
			}
		}

		else if (characterScreen.activeSelf) {
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
				characterScreen.SetActive (false);
				mainMenu.SetActive (true);
			}
		}



		else if (levelScreen.activeSelf) {
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
				levelScreen.SetActive (false);
				characterScreen.SetActive (true);
				characterPreview.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Plays the click, stores number in StaticClass.levelIndex and shows the loading object, then
	/// calls Move on the current activity.
	/// </summary>
	public void OnLevelButton (int number)
	{
        Debug.Log("关卡选择");
        GetComponent<AudioSource> ().PlayOneShot (buttonSound);	
		StaticClass.levelIndex = number;
		loading.SetActive (true);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }
    }
	public void OnButton (string name)
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		// Cases that end in return leave the method inside the using blocks. That disposes both
		// Java handles and also ends the case, since C# does not allow falling through into the
		// next label.
		switch (name) {
		case "Play":
			characterScreen.SetActive (true);
			mainMenu.SetActive (false);
            WatchVideo.SetActive(true);
            Debug.Log("开始游戏");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Move");
                    return;
                }
            }
          case "Kefu":
            Debug.Log("kefu");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Kefu");
                    return;
                }
            }
		case "Exit":
             using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Quit");
                    return;
                }
            }
             
		case "Settings":
			settings.SetActive (true);
          
            Debug.Log("设置");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Move");
                    return;
                }
            }
            
            case "Cross":
			settings.SetActive (false);
            Debug.Log("关闭设置");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Move");
                    return;
                }
            }
		case "Yes":
			break;
		case "No":
			exitScreen.SetActive (false);
			break;
		case "LevelBack":
            Debug.Log("返回");
            characterPreview.SetActive(true);
			characterScreen.SetActive (true);
			levelScreen.SetActive (false);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Move");
                    return;
                }
            }
		case "LevelNext":
			loading.SetActive (true);
			levelScreen.SetActive (false);
			break;
		// Resets both sliders to 0.5; Update copies the new values into StaticClass and the
		// volumes on the next frame.
		case "Reset":
			musicSlider.GetComponent<Slider> ().value = 0.5f;
			sensitivitySlider.GetComponent<Slider> ().value = 0.5f;
			break;
		case "ControlGuide":
			controlGuide.SetActive (true);
			break;
		case "ControlGuideOK":
			controlGuide.SetActive (false);
			break;
    }
    }


    /// <summary>
    /// Logs the saved CurrentCash value, then calls Reward on the current activity.
    /// </summary>
    public void RewardVideoFunction(){
        Debug.Log(PlayerPrefs.GetInt("CurrentCash"));
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Reward");
                return;
            }
        }
        
    }

	void RewardCoins(){
		PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") + 100);
		Debug.Log (PlayerPrefs.GetInt ("CurrentCash"));
	}

	/// <summary>
	/// Builds a mailto link with an escaped subject and body, appends the device model and OS
	/// between the divider lines, and passes the link to the operating system.
	/// </summary>
	public void EmailUs ()
	{
		string email = "feedback@studio.example";
		string subject = MyEscapeURL ("FEEDBACK/SUGGESTION");
		string body = MyEscapeURL ("Please Enter your message here" + "\n\n\n\n________" + "\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);

	}
	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}
}
