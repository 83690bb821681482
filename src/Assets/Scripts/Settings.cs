/*
 * Settings menu. Start loads the saved sound choice into the toggle named "Toggle". Update keeps
 * the two language toggles matching Language.LANG and mirrors the sound toggle into SoundActive.
 * Press switches the language, and Click, when OK is used, hides the menu and saves "Lang" and
 * "Sound" to PlayerPrefs. Sound changes take effect in other scripts only after that save, since
 * SoundSet reads the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour 
{

	public Sprite OKpressed;
	public Sprite OKreleased;

	public Text Sound;
	public Text Rate;

	/// <summary>
	/// Holds "true" or "false" as text. This is the exact format SoundSet compares against when it
	/// reads "Sound".
	/// </summary>
	public string SoundActive;

	void Start () 
	{
		// With no saved value the string is empty; neither branch runs, and the toggle keeps its
		// scene default.
		SoundActive = PlayerPrefs.GetString("Sound");

		if(SoundActive == "true")
		{
			GameObject.Find("Toggle").GetComponent<Toggle>().isOn = true;
		}
		if(SoundActive == "false")
		{
			GameObject.Find("Toggle").GetComponent<Toggle>().isOn = false;
		}
  	}

	void Update () 
	{
		//LocalizationSettings
		Sound.text = Language.sound;
		Rate.text = Language.rate;
  
		// Language.LANG is the source of truth; the toggles are overwritten each frame to match
		// it, so only the buttons that change LANG (Press) have lasting effect.
		if(Language.LANG == "EN")
		{
			GameObject.Find("LanguageSwitch").transform.Find("Button1").gameObject.GetComponent<Toggle>().isOn = true;
			GameObject.Find("LanguageSwitch").transform.Find("Button2").gameObject.GetComponent<Toggle>().isOn = false;
		}
		if(Language.LANG == "RU")
		{
			GameObject.Find("LanguageSwitch").transform.Find("Button2").gameObject.GetComponent<Toggle>().isOn = true;
			GameObject.Find("LanguageSwitch").transform.Find("Button1").gameObject.GetComponent<Toggle>().isOn = false;
		}

		// The two checks cover both states, so SoundActive is always "true" or "false" after the
		// first Update.
		if(GameObject.Find("Toggle").GetComponent<Toggle>().isOn)
		{
			SoundActive = "true";
		}
		if (!GameObject.Find("Toggle").GetComponent<Toggle>().isOn)
		{
			SoundActive = "false";
		}

	}

	/// <summary>
	/// Language buttons: 1 selects English and 2 Russian. Each plays the click sound, and only if
	/// its toggle is now on does it clear the other toggle and set Language.LANG.
	/// </summary>
	public void Press (int button) 
	{
		if(button == 1)
		{
			GameObject.Find("EventSystem").GetComponent<AudioSource>().Play();
			if(GameObject.Find("LanguageSwitch").transform.Find("Button1").gameObject.GetComponent<Toggle>().isOn == true)
			{
				GameObject.Find("LanguageSwitch").transform.Find("Button2").gameObject.GetComponent<Toggle>().isOn = false;
				Language.LANG = "EN";
			}
		}
		if(button == 2)
		{
			GameObject.Find("EventSystem").GetComponent<AudioSource>().Play();
			if(GameObject.Find("LanguageSwitch").transform.Find("Button2").gameObject.GetComponent<Toggle>().isOn == true)
			{
				GameObject.Find("LanguageSwitch").transform.Find("Button1").gameObject.GetComponent<Toggle>().isOn = false;
				Language.LANG = "RU";
			}
		}
	}

	/// <summary>
	/// Codes 1 and 3 open store pages in the browser. Code 2 is OK: it hides the menu, resets the
	/// OK button sprite and saves language and sound.
	/// </summary>
	public void Click (int function) 
	{
		if(function == 1)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrilio.blockingo");
		}
		if(function == 2)
		{
			GameObject.Find("SettingsMenu").SetActive(false);
			// Child "2" is the OK button; resetting it here keeps it from staying in the pressed
			// look the next time the menu opens.
			transform.Find("2").GetComponent<Image>().sprite = OKreleased;
			PlayerPrefs.SetString("Lang", Language.LANG);
			PlayerPrefs.SetString("Sound", SoundActive);
		}
		if(function == 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrilio.blockingopro");
		}
	}

	/// <summary>
	/// The button code doubles as the child's name, e.g. 2 finds child "2".
	/// </summary>
	public void Enter(int button)
	{
		transform.Find(button.ToString()).GetComponent<Image>().sprite = OKpressed;
		GameObject.Find("EventSystem").GetComponent<AudioSource>().Play();
	}

	public void Exit(int button)
	{
		transform.Find(button.ToString()).GetComponent<Image>().sprite = OKreleased;
	}

}
