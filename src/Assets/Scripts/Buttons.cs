/*
 * Routes UI button events through one string-keyed method that swaps button sprites, plays a press
 * sound, toggles the pause menu or loads scenes; each recognised name runs its own branch and an
 * unknown name does nothing. Start fills the restart and quit labels from Language and remembers
 * the active scene for restarting. The static died flag, set by Controller.Die, makes Update open
 * the pause menu each frame until a reload runs Start again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    public Sprite greennavbutton;
    public Sprite rednavbutton;
    public Sprite greenjumpbutton;
    public Sprite redjumpbutton;
    public Sprite greenbuildbutton;
    public Sprite redbuildbutton;
    public Sprite graypausebutton;
    public Sprite pausebutton;

    public Text restartUI;
    public Text quitUI;
	public GameObject PauseMenu;

    public Sprite ButtonPressed;
    public Sprite ButtonReleased;
    
    public string levelName;

	/// <summary>
	/// Static so Controller.Die can raise it without a reference to this object; Start clears it
	/// for each newly loaded scene.
	/// </summary>
	public static bool died;

	public AudioClip press;

    // Start is called before the first frame update
    void Start()
    {

        died = false;
        restartUI.text = Language.restart;
        quitUI.text = Language.quit;

        levelName = SceneManager.GetActiveScene().name;

    }

   // Update is called once per frame
    void Update()
    {

        if (died)
        {
            ChangeNavigationButtons("pauseOn");
        }

        // Refreshing each frame picks up any change to the Language strings while the menu exists.
        if (PauseMenu != null){
        restartUI.text = Language.restart;
        quitUI.text = Language.quit;
        }

    }

    /// <summary>
    /// Buttons are found by name on every call, so UI objects named Navigation, Jump, Build, Pause,
    /// RestartButton, QuitButton and ButtonOK must exist when their commands arrive.
    /// </summary>
    public void ChangeNavigationButtons(string button)
    {  

        if (button == "setgreenright")
        {
            GameObject.Find("Navigation").transform.Find("Right").gameObject.GetComponent<Image>().sprite = greennavbutton;
        }

        if (button == "setredright")
        {
            GameObject.Find("Navigation").transform.Find("Right").gameObject.GetComponent<Image>().sprite = rednavbutton;
        }

        if (button == "setgreenleft")
        {
            GameObject.Find("Navigation").transform.Find("Left").gameObject.GetComponent<Image>().sprite = greennavbutton;
        }

        if (button == "setredleft")
        {
            GameObject.Find("Navigation").transform.Find("Left").gameObject.GetComponent<Image>().sprite = rednavbutton;
        }

        if (button == "setgreenjump")
        {
            GameObject.Find("Jump").GetComponent<Image>().sprite = greenjumpbutton;
        }

        if (button == "setredjump")
        {
            GameObject.Find("Jump").GetComponent<Image>().sprite = redjumpbutton;
        }

        if (button == "setgreenbuild")
        {
            GameObject.Find("Build").GetComponent<Image>().sprite = greenbuildbutton;
        }

        if (button == "setredbuild")
        {
            GameObject.Find("Build").GetComponent<Image>().sprite = redbuildbutton;
        }

        // Each Enter-style command also plays the press clip on this object's AudioSource; the
        // matching Exit command only restores the sprite.
        if (button == "setgraypause")
        {
            GetComponent<AudioSource>().clip = press;
            GetComponent<AudioSource>().Play();

            GameObject.Find("Pause").GetComponent<Image>().sprite = graypausebutton;
        }

        if (button == "setusualpause")
        {
            GameObject.Find("Pause").GetComponent<Image>().sprite = pausebutton;
        }

        // Controller.Die treats (0,0) as no checkpoint, and the static point outlives the reload,
        // so clearing it makes a death in the restarted level end the run instead of respawning at
        // an old checkpoint.
        if (button == "restart")
        {
            CheckPoint.point = new Vector2(0f, 0f);
			
			SceneManager.LoadScene(levelName);
			
			// LoadScene takes effect after this frame, so this reset of the static flag still
			// runs.
			CameraFollow.die = false;
            
        }
        
        // Update sends this every frame while died is true.
        if (button == "pauseOn")
        {
            PauseMenu.SetActive(true);
        }

        if (button == "RestartEnter")
        {
            GetComponent<AudioSource>().clip = press;
            GetComponent<AudioSource>().Play();

            GameObject.Find("RestartButton").GetComponent<Image>().sprite = ButtonPressed;
        }

        if (button == "RestartExit")
        {
            GameObject.Find("RestartButton").GetComponent<Image>().sprite = ButtonReleased;
        }

        if (button == "QuitEnter")
        {
            GetComponent<AudioSource>().clip = press;
            GetComponent<AudioSource>().Play();

            GameObject.Find("QuitButton").GetComponent<Image>().sprite = ButtonPressed;
        }

        if (button == "QuitExit")
        {
            GameObject.Find("QuitButton").GetComponent<Image>().sprite = ButtonReleased;
        }

        if (button == "OKEnter")
        {
            GetComponent<AudioSource>().clip = press;
            GetComponent<AudioSource>().Play();

            GameObject.Find("ButtonOK").GetComponent<Image>().sprite = ButtonPressed;
        }

        if (button == "OKExit")
        {
            GameObject.Find("ButtonOK").GetComponent<Image>().sprite = ButtonReleased;
        }

        if (button == "pauseOff")
        {
            PauseMenu.SetActive(false);
        }

        if (button == "ToMain")
        {
            SceneManager.LoadScene("Main");
        }

    }

}
