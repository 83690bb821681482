/*
 * Shows the blaster tutorial panel once Blaster.PlayerFollow is true, unless the saved "helpers2"
 * value is nonzero, and keeps its text in the current language. Here press 1 destroys the panel
 * and saves helpers2 as 1, while 2 and 3 swap the sprite on the object found by name
 * HelperBlaster.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Instruction2 : MonoBehaviour {

	public GameObject InstructionBlaster;

	public Text BlasterText;

	public int Helpers2;

	public Sprite OKpressed;

	public Sprite OKreleased;

	// Use this for initialization
	void Start () {
		Helpers2 = PlayerPrefs.GetInt ("helpers2");
	}
	
	// Update is called once per frame
	void Update () {
				if (Helpers2 == 0&&Blaster.PlayerFollow) {
			InstructionBlaster.SetActive(true);
				}
				BlasterText.text = Language.helpertext6;

	}
	public void OK(int press){
		if (press == 1) {
			Destroy (InstructionBlaster);
			Helpers2 = 1;
			PlayerPrefs.SetInt ("helpers2",Helpers2);
				}
				if (press == 2) {
			GameObject.Find("HelperBlaster").transform.Find("ImageOK").gameObject.GetComponent<Image>().sprite = OKpressed;
				}
				if (press == 3) {
			GameObject.Find("HelperBlaster").transform.Find("ImageOK").gameObject.GetComponent<Image>().sprite = OKreleased;
				}
	}
}
