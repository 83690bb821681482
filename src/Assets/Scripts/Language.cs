/*
 * Holds the game's UI and tutorial texts in static fields, so any script can read them as
 * Language.field. Start loads the saved language code and keeps only EN or RU. Update then
 * rewrites every text field each frame from En or Ru. As a result, changing LANG shows up on the
 * next frame without a reload. Instruction and Instruction2 read their tutorial texts from here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Language : MonoBehaviour {

	/// <summary>
	/// Because this is static, the value lasts across scene loads, and it reads EN before any Start
	/// has run.
	/// </summary>
	public static string LANG = "EN";

	/// <summary>
	/// These fields are null until some Language instance has run Update once.
	/// </summary>
	public static string helpertext1;
	public static string helpertext2;
	public static string helpertext3;
	public static string helpertext4;
	public static string helpertext5;
	public static string sound;
	public static string googleplaygames;
	public static string settings;
	public static string restart;
	public static string quit;
	public static string play;
	public static string difficult;
	public static string level;
	public static string locked;
	public static string helpertext6;
	public static string USBtext;
	public static string blastZero;
	public static string News;
	public static string rate;

	// Use this for initialization
	void Start () {
		// Any stored code other than EN or RU, including a key never saved, falls back to EN.
		LANG = PlayerPrefs.GetString ("Lang");
				if (LANG != "EN" && LANG != "RU") {
			LANG = "EN";
				}
	}
	
	// Update is called once per frame
	void Update () {
				// Reassigning the literals every frame is what makes a LANG change made elsewhere
				// take effect at once. If LANG holds neither code, the fields keep their last
				// values.
				if (LANG == "RU") {
			Ru();
				}
				if (LANG == "EN") {
			En();
				}
	

	}
	void En(){
		play = "Start";
		rate = "Rate";
		difficult = "Difficult";
		level = "Level";
		googleplaygames = "Google Play Games";
		sound = "Sound";
		// The runs of spaces in helpertext1, 2 and 4 leave a gap in the sentence.
		// Instruction.Update positions those three panels' Image child per language.
		helpertext1 = "It is your 2d area. Tap      to move by axis abscissa.";
		helpertext2 = "You went down by ladder. For go up tap      .";
		helpertext3 = "It is a lucky bin. In every from these bins you will find reserves for your expenses.";
		helpertext4 = "You came to place without way. To build it tap      .";
		helpertext5 = "Also here are checkpoints. If you was here, you won't return earlier, than here, when you lose.";
		restart = "Restart";
		quit = "Quit";
		locked = "Locked";
		helpertext6 = "You got a Blaster. Destroy all unpleasant persons on your way using it.";
		USBtext = "Information or death!";
		blastZero = "Low Battery.";
		News = "·By datas from security cameras in last time more and more robots walk in the trashes by finding of reserves. Robot's revolution isn't refinded, until reserves are disposable. Their vagrancy has attracted more vandals and information hackers. Not all robots are trained to go through this. That is why we have gathered groups of people who are able to save information, controlling robors in order to prevent cyber-vandalism.";
	}
	void Ru(){
		play = "Начать";
		rate = "Оценить";
		level = "Уровень";
		difficult = "Сложность";
		googleplaygames = "Google Play Игры";
		sound = "Звук";
		helpertext1 = "Это Ваше двухмерное пространство. Нажмите     , чтобы передвигаться по оси абсцисс.";
		helpertext2 = "Вы спустились по лестнице. Для того, чтобы подняться, нажмите      .";
		helpertext3 = "Это счастливая урна. В каждой из них Вы будете находить запасы для своих расходов.";
		helpertext4 = "Вы подошли к месту, где нет прохода. Для того, чтобы его построить, нажмите      .";
		helpertext5 = "Также здесь есть точки сохранения. Если Вы здесь были, значит при проигрыше Вы не вернетесь раньше, чем сюда.";
		restart = "Заново";
		quit = "Выйти";
		locked = "Заблокировано";
		helpertext6 = "Вы получили Бластер. Уничтожайте всех неприятных лиц на своём пути используя его.";
		USBtext = "Информация или смерть!";
		blastZero = "У Вас закончился заряд.";
		News = "·По данным с камер видеонаблюдения за последнее время всё больше и больше роботов ходят по мусоркам в поисках запасов. Роботовая революция не является усовершенствованной, пока запасы одноразовые. Их бродяжничество приманило к себе больше вандалов и похитителей информации. Не все роботы обучены проходить через это. Именно поэтому мы собрали группы людей, которые способны сохранить информацию, управляя роботами, дабы не допустить кибервандализма.";
	}
}
