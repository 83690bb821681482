/*
 * Applies the saved sound setting every frame by muting or unmuting known AudioSources. In the
 * "Main" scene only the EventSystem's source is affected. In any other scene the first objects
 * tagged "Player" and "CheckPoint", the objects named "Canvas" and "Blaster", and every object
 * tagged "USB" are affected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundSet : MonoBehaviour 
{

	public string SoundActive;

 	public GameObject[] USBs;

	void Start () 
	{
	}

	void Update () 
	{
		// Reading PlayerPrefs each frame means a value saved by Settings applies without a scene
		// reload. A value other than "true" or "false", such as an unset key, leaves every mute
		// flag as it is.
		SoundActive = PlayerPrefs.GetString("Sound");

		if(SoundActive == "true")
		{
			if(SceneManager.GetActiveScene().name != "Main")
			{
				// FindWithTag returns a single object, so only one Player and one CheckPoint
				// source are handled.
				if(GameObject.FindWithTag("Player") != null) 
				{
					GameObject.FindWithTag("Player").GetComponent<AudioSource>().mute = false;
				}
				if(GameObject.FindWithTag("CheckPoint") != null) 
				{
					GameObject.FindWithTag("CheckPoint").GetComponent<AudioSource>().mute = false;
				}
				if(GameObject.Find("Canvas") != null) 
				{
					GameObject.Find("Canvas").GetComponent<AudioSource>().mute = false;
				}
				if(GameObject.Find("Blaster") != null) 
				{
					GameObject.Find("Blaster").GetComponent<AudioSource>().mute = false;
				}

				// Queried every frame because USB objects can be spawned at any time by USBAppear.
				USBs = GameObject.FindGameObjectsWithTag("USB");
				if(USBs != null)
				{
					for (int i = 0; i < USBs.Length; i++) 
					{
						USBs[i].GetComponent<AudioSource>().mute = false;
					}
				}
			}
			// The "Main" scene is handled separately because it has none of the level objects.
			if(SceneManager.GetActiveScene().name == "Main")
			{
				GameObject.Find("EventSystem").GetComponent<AudioSource>().mute = false;
			}
		}
		if(SoundActive == "false")
		{
			if(SceneManager.GetActiveScene().name != "Main")
			{
				if(GameObject.FindWithTag("Player") != null) 
				{
					GameObject.FindWithTag("Player").GetComponent<AudioSource>().mute = true;
				}
				if(GameObject.FindWithTag("CheckPoint") != null) 
				{
					GameObject.FindWithTag("CheckPoint").GetComponent<AudioSource>().mute = true;
				}
				if(GameObject.Find("Canvas") != null) 
				{
					GameObject.Find("Canvas").GetComponent<AudioSource>().mute = true;
				}
				if(GameObject.Find("Blaster") != null) 
				{
					GameObject.Find("Blaster").GetComponent<AudioSource>().mute = true;
				}

				USBs = GameObject.FindGameObjectsWithTag("USB");
				if(USBs != null)
				{
					for (int i = 0; i < USBs.Length; i++) 
					{
						USBs[i].GetComponent<AudioSource>().mute = true;
					}
				}
			}
			if(SceneManager.GetActiveScene().name == "Main")
			{
				GameObject.Find("EventSystem").GetComponent<AudioSource>().mute = true;
			}
		}
	}
}
