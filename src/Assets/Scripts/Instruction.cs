/*
 * Runs a five-panel tutorial that appears only while the saved "helpers" value is 0. Start opens
 * panel 1. Touching Ladder- or Urn-tagged objects, or the objects named Trigger and CheckPoint,
 * opens panels 2 to 5. Each frame, Update copies the current Language texts into every remaining
 * panel. The OK handlers swap the button sprite and destroy panels, and dismissing panel 5 saves
 * helpers as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Instruction : MonoBehaviour {


	/// <summary>
	/// Each panel needs a HelperText child with a Text and an ImageOK child with an Image, because
	/// Update and the OK handlers look these up by name.
	/// </summary>
	public GameObject Instruction1;

	public GameObject Instruction2;

	public GameObject Instruction3;

	public GameObject Instruction4;

	public GameObject Instruction5;

	public Sprite OKpressed;

	public Sprite OKreleased;

	/// <summary>
	/// This is 0 while the tutorial runs. It is loaded in Start and set to 1 only when OK5 destroys
	/// panel 5.
	/// </summary>
	public int Helpers;

	// Use this for initialization
	void Start () {
		Helpers = PlayerPrefs.GetInt ("helpers");
		// GetInt returns 0 for a key that was never saved, so a first run starts the tutorial.
		if (Helpers == 0) {
			Instruction1.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A destroyed panel compares equal to null, so its block is skipped once an OK handler has
		// removed it.
		if (Instruction1 != null) {
						Instruction1.transform.Find ("HelperText").gameObject.GetComponent<Text> ().text = Language.helpertext1;
			// Only EN and RU move the Image, so for any other LANG it keeps its scene position.
			// Panels 3 and 5 get only their text.
			if (Language.LANG == "EN") {
				Instruction1.transform.Find ("Image").gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (-4.28f, 1.27f);
			}
			if (Language.LANG == "RU") {
				Instruction1.transform.Find ("Image").gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (1.38f, 1.34f);
			}
				}
		if (Instruction2 != null) {
						Instruction2.transform.Find ("HelperText").gameObject.GetComponent<Text> ().text = Language.helpertext2;
			if (Language.LANG == "EN") {
				Instruction2.transform.Find ("Image").gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (10.12f, -4.59f);
			}
			if (Language.LANG == "RU") {
				Instruction2.transform.Find ("Image").gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (7.30f, -5.11f);
			}
				}
		
		if (Instruction3 != null) {
						Instruction3.transform.Find ("HelperText").gameObject.GetComponent<Text> ().text = Language.helpertext3;
				}
		if (Instruction4 != null) {
			Instruction4.transform.Find ("HelperText").gameObject.GetComponent<Text> ().text = Language.helpertext4;
			if (Language.LANG == "EN") {
				Instruction4.transform.Find ("Image").gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (9.27f, -3.43f);
			}
			if (Language.LANG == "RU") {
				Instruction4.transform.Find ("Image").gameObject.GetComponent<RectTransform> ().localPosition = new Vector2 (-2.64f, -5.57f);
			}
				}
		if (Instruction5 != null) {
			Instruction5.transform.Find ("HelperText").gameObject.GetComponent<Text> ().text = Language.helpertext5;
				}
	}

	/// <summary>
	/// Press 1 shows the pressed sprite, 2 the released sprite and 3 destroys the panel, while any
	/// other value does nothing. OK2 to OK4 use the same codes.
	/// </summary>
	public void OK1(int press){
				if (press == 1) {
					Instruction1.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKpressed;
				}
				if (press == 2) {
					Instruction1.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKreleased;
				}
				if (press == 3) {
					Destroy (Instruction1);
				}
		
	}
	public void OK2(int press){
				if (press == 1) {
						Instruction2.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKpressed;
				}
				if (press == 2) {
						Instruction2.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKreleased;
				}
				if (press == 3) {
						Destroy (Instruction2);
				}
		
	}
	public void OK3(int press){
				if (press == 1) {
						Instruction3.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKpressed;
				}
				if (press == 2) {
						Instruction3.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKreleased;
				}
				if (press == 3) {
						Destroy (Instruction3);
				}
		
	}
	public void OK4(int press){
				if (press == 1) {
						Instruction4.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKpressed;
				}
				if (press == 2) {
						Instruction4.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKreleased;
				}
				if (press == 3) {
						Destroy (Instruction4);
				}
		
	}
	public void OK5(int press){
				if (press == 1) {
						Instruction5.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKpressed;
				}
				if (press == 2) {
						Instruction5.transform.Find ("ImageOK").gameObject.GetComponent<Image> ().sprite = OKreleased;
				}
				if (press == 3) {
						Destroy (Instruction5);
			// Saving 1 makes Start skip panel 1 in later sessions and stops OnTriggerEnter2D from
			// opening any panel from now on.
			Helpers = 1;
			PlayerPrefs.SetInt ("helpers", Helpers);
				}
		
	}

	void OnTriggerEnter2D(Collider2D col){
				if (Helpers == 0) {
						// The null checks keep an already dismissed Ladder or Urn panel from being
						// touched again.
						if (col.gameObject.tag == "Ladder" && Instruction2 != null) {
								Instruction2.SetActive (true);
						}
						if (col.gameObject.tag == "Urn" && Instruction3 != null) {
								Instruction3.SetActive (true);
						}
						// The object is found by name on each contact. Destroying it afterwards
						// means later contacts match nothing, so panel 4 opens once.
						if (col.gameObject == GameObject.Find ("Trigger")) {
								Instruction4.SetActive (true);
								Destroy (GameObject.Find ("Trigger"));
						}
			// Once panel 5 is dismissed, Helpers is 1 and this whole block no longer runs.
			if (col.gameObject == GameObject.Find ("CheckPoint")) {
				Instruction5.SetActive(true);
			}
				}
		
	}
}
