/*
 * Title screen: Update keeps the start button's label in the current language, and Press swaps the
 * button's sprite on press or release and loads the "Main" scene on code 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Timers;

public class PreMain : MonoBehaviour 
{
	public Sprite PressedButton;
	public Sprite ReleasedButton;

	public Text ButtonStartText;

	void Start () 
	{
	}

	/// <summary>
	/// Assigned every frame so a language change shows immediately.
	/// </summary>
	void Update () 
	{
		//LocalizationPreMain
		ButtonStartText.text = Language.play;
	}

	/// <summary>
	/// Codes: 1 pressed sprite, 2 released sprite, 3 load "Main". Any other value does nothing.
	/// </summary>
	public void Press (int press) 
	{
		if(press == 1)
		{
			GameObject.Find("Button").GetComponent<Image>().sprite = PressedButton;
		}
		if(press == 2)
		{
			GameObject.Find("Button").GetComponent<Image>().sprite = ReleasedButton;
		}
		if(press == 3)
		{
			SceneManager.LoadScene("Main");
		}
	}

}
