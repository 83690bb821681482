/*
 * Runs the level-select screen. Start loads each level's completion flag from PlayerPrefs. Update
 * then rewrites the localized labels on every level panel in the scene, each frame, and uses those
 * flags to mark progress and unlock the next level. The public handlers respond to UI input by
 * swapping button sprites, opening panels or loading level scenes. The flags are the shared state:
 * level N counts as done when key "Nlevelcompleted" holds "completed", and both Update and
 * OpenScene unlock level N only when level N-1 is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Timers;

public class Main: MonoBehaviour 
{
	/// <summary>
	/// Sprites that OpenSettings swaps onto the object named "SettingsButton" on press and release.
	/// </summary>
	public Sprite SettingsPressed;
	public Sprite SettingsReleased;
	/// <summary>
	/// Sprites that Enter and Exit swap onto a level panel's ButtonPlay image.
	/// </summary>
	public Sprite LevelPressed;
	public Sprite LevelReleased;
	public Sprite LevelLocked;
	/// <summary>
	/// Sprite that Update puts on a level's ProgressBar once that level's flag reads "completed".
	/// </summary>
	public Sprite ProgressBarCompleted;
	/// <summary>
	/// Panel that OpenSettings shows when called with code 3.
	/// </summary>
	public GameObject SettingsMenu;
	/// <summary>
	/// Level detail panels; OpenLevelUI shows one of LevelUI1 to LevelUI7 and hides the other six.
	/// </summary>
	public GameObject LevelUI1;
	public GameObject LevelUI2;
	public GameObject LevelUI3;
	public GameObject LevelUI4;
	public GameObject LevelUI5;
	public GameObject LevelUI6;
	public GameObject LevelUI7;
	public GameObject LevelUI8;

	/// <summary>
	/// Copies of the PlayerPrefs completion flags. They are compared with the literal "completed",
	/// so an unset key (GetString returns an empty string) counts as not completed.
	/// </summary>
	public string level1;
	public string level2;
	public string level3;
	public string level4;
	public string level5;
	public string level6;
	public string level7;
	public string level8;
	public string level9;
	public string level10;

	/// <summary>
	/// Refreshed every frame from Language.News, so a language change shows at once.
	/// </summary>
	public Text NewsLine;

	/// <summary>
	/// Flags are read only here, so a level completed in another scene shows as done only after
	/// this scene loads again.
	/// </summary>
	void Start () 
	{
		level1 = PlayerPrefs.GetString("1levelcompleted");
		level2 = PlayerPrefs.GetString("2levelcompleted");
		level3 = PlayerPrefs.GetString("3levelcompleted");
		level4 = PlayerPrefs.GetString("4levelcompleted");
		level5 = PlayerPrefs.GetString("5levelcompleted");
		level6 = PlayerPrefs.GetString("6levelcompleted");
		level7 = PlayerPrefs.GetString("7levelcompleted");
		level8 = PlayerPrefs.GetString("8levelcompleted");
  	}

	/// <summary>
	/// Each panel block runs only when an object with that name exists. Its labels are reassigned
	/// every frame, so switching Language takes effect without reloading the scene.
	/// </summary>
	void Update () 
	{
		//LocalizationMain
		NewsLine.text = Language.News;

		// Level 1 has no lock handling, so it is always playable.
		if(GameObject.Find("Level1") != null)
		{
			// Difficulty rises by one every two levels: 1, 1, 2, 2, 3, 3, 4 for levels 1 to 7.
			GameObject.Find("Level1").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 1/10";
			GameObject.Find("Level1").transform.Find("LevelNumber").GetComponent<Text>().text = "#1 " + Language.level;
			
			GameObject.Find("Level1").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;
			
			// Only the completed look is ever set here, never cleared, so the panel's default
			// sprite stands for not completed.
			if(level1 == "completed")
			{
				GameObject.Find("Level1").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
		}
		if(GameObject.Find("Level2") != null)
		{
			GameObject.Find("Level2").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 1/10";
			GameObject.Find("Level2").transform.Find("LevelNumber").GetComponent<Text>().text = "#2 " + Language.level;

			GameObject.Find("Level2").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;

			if(level2 == "completed")
			{
				GameObject.Find("Level2").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
			// Once the previous level is done, the "Locked" overlay child is destroyed. The null
			// check keeps later frames from destroying it again after it is gone.
			if((level1 == "completed") && (GameObject.Find("Level2").transform.Find("Locked") != null))
			{
				Destroy(GameObject.Find("Level2").transform.Find("Locked").gameObject);
			} 
			// While the previous level is unfinished, the overlay stays and its text is localized
			// each frame.
			if((level1 != "completed"))
			{
				GameObject.Find("Level2").transform.Find("Locked").GetComponent<Text>().text = Language.locked;
			} 
		}
		if(GameObject.Find("Level3") != null)
		{
			// For example, level 3 shows "<difficult>: 2/10" and "#3 <level>" in the current
			// language.
			GameObject.Find("Level3").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 2/10";
			GameObject.Find("Level3").transform.Find("LevelNumber").GetComponent<Text>().text = "#3 " + Language.level;

			GameObject.Find("Level3").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;

			if(level3 == "completed")
			{
				GameObject.Find("Level3").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
			// Same rule as Level2: level 3 opens when level 2 is completed.
			if((level2 == "completed") && (GameObject.Find("Level3").transform.Find("Locked") != null))
			{
				Destroy(GameObject.Find("Level3").transform.Find("Locked").gameObject);
			} 
			if((level2 != "completed"))
			{
				GameObject.Find("Level3").transform.Find("Locked").GetComponent<Text>().text = Language.locked;
			} 
		}
		if(GameObject.Find("Level4") != null)
		{
			GameObject.Find("Level4").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 2/10";
			GameObject.Find("Level4").transform.Find("LevelNumber").GetComponent<Text>().text = "#4 " + Language.level;

			GameObject.Find("Level4").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;

			if(level4 == "completed")
			{
				GameObject.Find("Level4").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
			if((level3 == "completed") && (GameObject.Find("Level4").transform.Find("Locked") != null))
			{
				Destroy(GameObject.Find("Level4").transform.Find("Locked").gameObject);
			} 
			if((level3 != "completed"))
			{
				GameObject.Find("Level4").transform.Find("Locked").GetComponent<Text>().text = Language.locked;
			} 
		}
		if(GameObject.Find("Level5") != null)
		{
			GameObject.Find("Level5").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 3/10";
			GameObject.Find("Level5").transform.Find("LevelNumber").GetComponent<Text>().text = "#5 " + Language.level;

			GameObject.Find("Level5").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;

			if(level5 == "completed")
			{
				GameObject.Find("Level5").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
			if((level4 == "completed") && (GameObject.Find("Level5").transform.Find("Locked") != null))
			{
				Destroy(GameObject.Find("Level5").transform.Find("Locked").gameObject);
			} 
			if((level4 != "completed"))
			{
				GameObject.Find("Level5").transform.Find("Locked").GetComponent<Text>().text = Language.locked;
			} 
		}
		if(GameObject.Find("Level6") != null)
		{
			GameObject.Find("Level6").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 3/10";
			GameObject.Find("Level6").transform.Find("LevelNumber").GetComponent<Text>().text = "#6 " + Language.level;

			GameObject.Find("Level6").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;

			if(level6 == "completed")
			{
				GameObject.Find("Level6").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
			if((level5 == "completed") && (GameObject.Find("Level6").transform.Find("Locked") != null))
			{
				Destroy(GameObject.Find("Level6").transform.Find("Locked").gameObject);
			} 
			if((level5 != "completed"))
			{
				GameObject.Find("Level6").transform.Find("Locked").GetComponent<Text>().text = Language.locked;
			} 
		}
		if(GameObject.Find("Level7") != null)
		{
			GameObject.Find("Level7").transform.Find("Difficult").GetComponent<Text>().text = Language.difficult + ": 4/10";
			GameObject.Find("Level7").transform.Find("LevelNumber").GetComponent<Text>().text = "#7 " + Language.level;

			GameObject.Find("Level7").transform.Find("ButtonPlay").transform.Find("TextPlay").GetComponent<Text>().text = Language.play;

			if(level7 == "completed")
			{
				GameObject.Find("Level7").transform.Find("ProgressBar").GetComponent<Image>().sprite = ProgressBarCompleted;
			} 
			if((level6 == "completed") && (GameObject.Find("Level7").transform.Find("Locked") != null))
			{
				Destroy(GameObject.Find("Level7").transform.Find("Locked").gameObject);
			} 
			if((level6 != "completed"))
			{
				GameObject.Find("Level7").transform.Find("Locked").GetComponent<Text>().text = Language.locked;
			} 
		}
  	}

	/// <summary>
	/// Loads the scene whose name is the level number. Level 1 always loads; level N loads only if
	/// level N-1 is completed. Any other number, or a locked level, does nothing.
	/// </summary>
	public void OpenScene (int scene) 
	{
      	if(scene == 1)
      	{
        	// Scene names are the level numbers as strings, e.g. 1 loads "1".
        	SceneManager.LoadScene("1");
      	}
		// For example, OpenScene(2) with level1 empty does nothing, so the lock is enforced here
		// as well as by the overlay.
		if((scene == 2) && (level1 == "completed"))
      	{
        	SceneManager.LoadScene("2");
      	}
		if((scene == 3) && (level2 == "completed"))
      	{
        	SceneManager.LoadScene("3");
      	}
		if((scene == 4) && (level3 == "completed"))
      	{
        	SceneManager.LoadScene("4");
      	}
		if((scene == 5) && (level4 == "completed"))
      	{
        	SceneManager.LoadScene("5");
      	}
		if((scene == 6) && (level5 == "completed"))
      	{
        	SceneManager.LoadScene("6");
      	}
		if((scene == 7) && (level6 == "completed"))
      	{
        	SceneManager.LoadScene("7");
      	}
  	}

	/// <summary>
	/// Plays the click sound on the EventSystem's AudioSource and shows the pressed sprite on the
	/// level's play button.
	/// </summary>
	public void Enter(int level)
	{
		GameObject.Find("EventSystem").GetComponent<AudioSource>().Play();
		// The panel is found by name, e.g. level 3 becomes "Level3". Enter and Exit rely on that
		// naming.
		GameObject.Find("Level" + level).transform.Find("ButtonPlay").GetComponent<Image>().sprite = LevelPressed;
	}

	/// <summary>
	/// Puts back the released sprite on the same button that Enter changed.
	/// </summary>
	public void Exit(int level)
	{
		GameObject.Find("Level" + level).transform.Find("ButtonPlay").GetComponent<Image>().sprite = LevelReleased;
	}

	/// <summary>
	/// One handler for three events, chosen by code: 1 plays the click sound and shows the pressed
	/// sprite, 2 restores the released sprite, 3 opens SettingsMenu. Other codes do nothing.
	/// </summary>
	public void OpenSettings(int button)
	{
		if(button == 1)
		{
			GameObject.Find("EventSystem").GetComponent<AudioSource>().Play();
			GameObject.Find("SettingsButton").GetComponent<Image>().sprite = SettingsPressed;
		}
		if (button == 2)
		{
			GameObject.Find("SettingsButton").GetComponent<Image>().sprite = SettingsReleased;
		}
		if (button == 3)
		{
			// The menu is only activated here; Settings.Click hides it again.
			SettingsMenu.SetActive(true);
		}
	}
	/// <summary>
	/// Shows the detail panel for the given level and deactivates the rest. For example, 3 leaves
	/// only LevelUI3 active. Values outside 1 to 7 change nothing.
	/// </summary>
	public void OpenLevelUI(int level)
	{
		if(level == 1)
		{
			LevelUI1.SetActive(true);
			LevelUI2.SetActive(false);
			LevelUI3.SetActive(false);
			LevelUI4.SetActive(false);
			LevelUI5.SetActive(false);
			LevelUI6.SetActive(false);
			LevelUI7.SetActive(false);
		}
		if(level == 2)
		{
			LevelUI1.SetActive(false);
			LevelUI2.SetActive(true);
			LevelUI3.SetActive(false);
			LevelUI4.SetActive(false);
			LevelUI5.SetActive(false);
			LevelUI6.SetActive(false);
			LevelUI7.SetActive(false);
		}
		if(level == 3)
		{
			LevelUI1.SetActive(false);
			LevelUI2.SetActive(false);
			LevelUI3.SetActive(true);
			LevelUI4.SetActive(false);
			LevelUI5.SetActive(false);
			LevelUI6.SetActive(false);
			LevelUI7.SetActive(false);
		}
		if(level == 4)
		{
			LevelUI1.SetActive(false);
			LevelUI2.SetActive(false);
			LevelUI3.SetActive(false);
			LevelUI4.SetActive(true);
			LevelUI5.SetActive(false);
			LevelUI6.SetActive(false);
			LevelUI7.SetActive(false);
		}
		if(level == 5)
		{
			LevelUI1.SetActive(false);
			LevelUI2.SetActive(false);
			LevelUI3.SetActive(false);
			LevelUI4.SetActive(false);
			LevelUI5.SetActive(true);
			LevelUI6.SetActive(false);
			LevelUI7.SetActive(false);
		}
		if(level == 6)
		{
			LevelUI1.SetActive(false);
			LevelUI2.SetActive(false);
			LevelUI3.SetActive(false);
			LevelUI4.SetActive(false);
			LevelUI5.SetActive(false);
			LevelUI6.SetActive(true);
			LevelUI7.SetActive(false);
		}
		if(level == 7)
		{
			LevelUI1.SetActive(false);
			LevelUI2.SetActive(false);
			LevelUI3.SetActive(false);
			LevelUI4.SetActive(false);
			LevelUI5.SetActive(false);
			LevelUI6.SetActive(false);
			LevelUI7.SetActive(true);
		}
	}

}
