/*
 * Each test scripts a whole session of host commands (tap, touch, leave, press, release, frames,
 * toggle, click, look). It plays the session through Game.Play or Game.InLevel, then checks the
 * object lines each look printed or the PlayerPrefs lines saved at the end. Screens are picked by
 * their index among the looks, so adding or removing a look shifts every later index. WalkAndJump
 * and Ads also read engine state directly after the run. That relies on Play leaving its static
 * state in place and on tests not running in parallel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One test a job, played from the title screen through the host.
public class JobTests
{
    /// <summary>
    /// No PlayerPrefs from an earlier run exist, so the first-run defaults apply, such as the
    /// English texts seen in TitleScreen.
    /// </summary>
    static readonly string[] None = new string[0];

    /// <summary>
    /// Press 1, 2 and 3 on the title canvas show the button released, pressed and released again
    /// across the first three looks. Only the look after Press 3 opens on the scene named Main.
    /// </summary>
    [Fact]
    public void TitleScreen()
    {
        string[] screens = Game.Screens(Game.Play(None, "look", "tap Canvas Press 1", "look", "tap Canvas Press 2", "look", "tap Canvas Press 3", "look"));
        Assert.Equal("\"Start\"", Game.Seen(screens[0], "Button/Text"));
        Assert.Equal(new[] { "ReleasedButton", "PressedButton", "ReleasedButton" }, screens.Take(3).Select(screen => Game.Seen(screen, "Canvas/Button")));
        Assert.StartsWith("Main", screens[3]);
    }

    /// <summary>
    /// A saved Lang=RU alone switches the title label, level 1's difficulty line and the first
    /// tutorial helper to Russian. Nothing in the settings is touched.
    /// </summary>
    [Fact]
    public void Language()
    {
        string[] screens = Game.Screens(Game.Play(new[] { "Lang=RU" }, "look", "tap Canvas Press 3", "look", "tap Canvas OpenScene 1", "look"));
        Assert.Equal("\"Начать\"", Game.Seen(screens[0], "Button/Text"));
        Assert.Equal("\"Сложность: 1/10\"", Game.Seen(screens[1], "Level1/Difficult"));
        Assert.StartsWith("\"Это Ваше", Game.Seen(screens[2], "Helper1/HelperText"));
    }

    /// <summary>
    /// OpenLevelUI 2 followed by Enter 2 turns to level 2's entry: level 1's number is no longer
    /// shown, level 2 reads Locked with its play button pressed, and the event system plays Click.
    /// OpenScene 2 then stays in Main while level 2 is locked. Compare LevelCompleted, where the
    /// same tap loads scene 2.
    /// </summary>
    [Fact]
    public void LevelMenu()
    {
        string[] screens = Game.Screens(Game.Play(None, "tap Canvas Press 3", "look", "tap Canvas OpenLevelUI 2", "tap Canvas Enter 2", "look",
            "tap Canvas Exit 2", "tap Canvas OpenScene 2", "look"));
        Assert.Equal("\"#1 Level\"", Game.Seen(screens[0], "Level1/LevelNumber"));
        Assert.Equal("\"Start\"", Game.Seen(screens[0], "ButtonPlay/TextPlay"));
        Assert.Null(Game.Seen(screens[1], "Level1/LevelNumber"));
        Assert.Equal("\"Locked\"", Game.Seen(screens[1], "Level2/Locked"));
        Assert.Equal("LevelPressed", Game.Seen(screens[1], "Level2/ButtonPlay"));
        Assert.Equal("audio Click playing", Game.Seen(screens[1], "EventSystem"));
        Assert.StartsWith("Main", screens[2]);
        Assert.Equal("LevelReleased", Game.Seen(screens[2], "Level2/ButtonPlay"));
    }

    /// <summary>
    /// After OpenSettings 1 the settings button shows pressed. The look after Enter 2 shows the
    /// panel open with OK pressed and its Sound label. Between them, Click 1 and Click 3 must print
    /// two Open URL lines. The two toggles followed by Press 2 and Click 2 close the panel. The
    /// menu then reads in Russian, and Lang RU and Sound false are saved.
    /// </summary>
    [Fact]
    public void Settings()
    {
        string played = Game.Play(None, "tap Canvas Press 3", "tap Canvas OpenSettings 1", "look", "tap Canvas OpenSettings 2", "tap Canvas OpenSettings 3",
            "tap SettingsMenu Enter 2", "look", "tap SettingsMenu Exit 2", "tap SettingsMenu Click 1", "tap SettingsMenu Click 3",
            "toggle Toggle", "toggle Button2", "tap SettingsMenu Press 2", "tap SettingsMenu Click 2", "look");
        string[] screens = Game.Screens(played);
        Assert.Equal("SettingsPressed", Game.Seen(screens[0], "Canvas/SettingsButton"));
        Assert.Equal("OKpressed", Game.Seen(screens[1], "SettingsMenu/2"));
        Assert.Equal("\"Sound\"", Game.Seen(screens[1], "SettingsMenu/Sound"));
        Assert.Contains("Open URL https://play.google.com/store/apps/details?id=com.lanrilio.blockingo\n", played);
        Assert.Contains("Open URL https://play.google.com/store/apps/details?id=com.lanrilio.blockingopro\n", played);
        Assert.Null(Game.Seen(screens[2], "SettingsMenu/Sound"));
        Assert.Equal("\"Начать\"", Game.Seen(screens[2], "ButtonPlay/TextPlay"));
        Assert.Contains("Lang\tRU\n", played);
        Assert.Contains("Sound\tfalse\n", played);
    }

    /// <summary>
    /// With Sound=false saved, every level object listed, including the USB brought in by USBSpawn,
    /// shows muted. In the menu, turning the toggle over, letting one frame pass and clicking OK
    /// leaves the Click source unmuted.
    /// </summary>
    [Fact]
    public void SoundOnOff()
    {
        string[] saved = { "Sound=false" };
        string[] level = Game.Screens(Game.Play(saved, "tap Canvas Press 3", "tap Canvas OpenScene 1", "touch USBSpawn", "look"));
        foreach (string name in new[] { "Robot", "Canvas", "CheckPoint", "Blaster", "USB" })
        {
            Assert.EndsWith("muted", Game.Seen(level[0], name));
        }
        string[] menu = Game.Screens(Game.Play(saved, "tap Canvas Press 3", "look", "tap Canvas OpenSettings 3", "toggle Toggle", "frames 1", "tap SettingsMenu Click 2", "look"));
        Assert.Equal("audio Click, muted", Game.Seen(menu[0], "EventSystem"));
        Assert.Equal("audio Click", Game.Seen(menu[1], "EventSystem"));
    }

    /// <summary>
    /// Holding D for 10 frames takes the robot past x 0.5, facing right with the Walking sound, and
    /// turns the navigation wheel by a negative angle. A turns the robot left. After the keys are
    /// released and 50 frames pass, look prints no navigation line. Both W and the on-screen Move
    /// and Jump taps lift the robot above y 0.1.
    /// </summary>
    [Fact]
    public void WalkAndJump()
    {
        string[] screens = Game.Screens(Game.InLevel("press D", "frames 10", "look", "release D", "press A", "frames 5", "look", "release A",
            "frames 50", "press W", "frames 5", "look", "frames 50", "tap Robot Move 1", "tap Robot Jump true", "frames 5", "look"));
        Assert.True(Game.At(screens[0], "Robot")[0] > 0.5f);
        Assert.Equal("facing right, walking, audio Walking playing", Game.Seen(screens[0], "Robot").Split(", ", 2)[1]);
        Assert.StartsWith("rotated -", Game.Seen(screens[0], "Canvas/Navigation"));
        Assert.Contains("facing left, walking", Game.Seen(screens[1], "Robot"));
        Assert.Null(Game.Seen(screens[2], "Canvas/Navigation"));
        Assert.True(Game.At(screens[2], "Robot")[1] > 0.1f);
        Assert.Contains("audio Jumping", Game.Seen(screens[2], "Robot"));
        Assert.True(Game.At(screens[3], "Robot")[1] > 0.1f);
        Assert.Contains("facing right, walking", Game.Seen(screens[3], "Robot"));
        // The last scene stays in the static engine state, so the test steps it directly. After
        // 200 frames of 0.03 seconds following press D, the wheel must match -90 degrees about z
        // under the stub's tolerant Quaternion ==.
        Game.InLevel("press D");
        for (int frame = 0; frame < 200; frame++)
        {
            EngineLoop.Frame(0.03f);
        }
        Assert.True(GameObject.Find("Navigation").transform.rotation == Quaternion.Euler(0f, 0f, -90f));
    }

    /// <summary>
    /// Pressing E builds a block at (0.7, -0.107) with the BlockIn sound. The charge after building
    /// is 11 to 25, that is 50 minus 25 to 39, and the battery icon drops from batteryUI2 to
    /// batteryUI1. Touching BatteryBlock gives back 25 to 39. After 250 more frames the camera
    /// background and the battery text colour read as asserted.
    /// </summary>
    [Fact]
    public void BuildAndBattery()
    {
        string[] screens = Game.Screens(Game.InLevel("look", "press E", "look", "touch BatteryBlock", "look", "frames 250", "look"));
        float built = Game.Charge(screens[1]), taken = Game.Charge(screens[2]);
        Assert.InRange(50 - built, 25, 39);
        Assert.Equal("at 0.7 -0.107", Game.Seen(screens[1], "Block"));
        Assert.Contains("audio BlockIn", Game.Seen(screens[1], "Robot"));
        Assert.Equal("batteryUI2", Game.Seen(screens[0], "Canvas/BatteryImageUI"));
        Assert.Equal("batteryUI1", Game.Seen(screens[1], "Canvas/BatteryImageUI"));
        Assert.InRange(taken - built, 25, 39);
        Assert.Contains("audio PickupBattery", Game.Seen(screens[2], "Robot"));
        Assert.Contains("background 202,202,202,0", Game.Seen(screens[3], "Main Camera"));
        Assert.EndsWith("\" 36,36,36,255", Game.Seen(screens[3], "Canvas/BatteryText"));
    }

    /// <summary>
    /// After walking right, touching CheckPoint turns it green at (3, 0) with its sound. Walking
    /// back and touching KillObject returns the robot to the saved x and to a y between 0.09 and
    /// 0.1, with no restart menu. Without a checkpoint, KillObject leads within 10 frames to the
    /// Restart button and a camera below y 0.1.
    /// </summary>
    [Fact]
    public void CheckPointAndDeath()
    {
        string[] screens = Game.Screens(Game.InLevel("press D", "frames 20", "release D", "touch CheckPoint", "look", "press A", "frames 30", "release A",
            "touch KillObject", "look"));
        Assert.Equal("green, at 3 0, audio CheckPointEnter playing", Game.Seen(screens[0], "CheckPoint"));
        float[] saved = Game.At(screens[0], "Robot"), back = Game.At(screens[1], "Robot");
        Assert.Equal(saved[0], back[0]);
        Assert.InRange(back[1], 0.09f, 0.1f);
        Assert.Null(Game.Seen(screens[1], "PauseMenu/RestartButton"));

        string[] fallen = Game.Screens(Game.InLevel("touch KillObject", "frames 10", "look"));
        Assert.Equal("\"Restart\"", Game.Seen(fallen[0], "RestartButton/Text"));
        Assert.True(Game.At(fallen[0], "Main Camera")[1] < 0.1f);
    }

    /// <summary>
    /// ChangeNavigationButtons takes a command string. The set commands swap the right, jump and
    /// pause sprites with the press sound. pauseOn and RestartEnter show the pause menu with
    /// Restart pressed, and pauseOff hides it. restart after a checkpoint leaves that checkpoint
    /// red. A later KillObject shows the menu, and ToMain returns to Main.
    /// </summary>
    [Fact]
    public void InLevelButtons()
    {
        string[] screens = Game.Screens(Game.InLevel("tap Canvas ChangeNavigationButtons setgreenright", "tap Canvas ChangeNavigationButtons setredjump",
            "tap Canvas ChangeNavigationButtons setgraypause", "look", "tap Canvas ChangeNavigationButtons pauseOn", "tap Canvas ChangeNavigationButtons RestartEnter", "look",
            "tap Canvas ChangeNavigationButtons pauseOff", "look", "touch CheckPoint", "tap Canvas ChangeNavigationButtons restart", "look",
            "touch KillObject", "look", "tap Canvas ChangeNavigationButtons ToMain", "look"));
        Assert.Equal("greennavbutton", Game.Seen(screens[0], "Navigation/Right"));
        Assert.Equal("redjumpbutton", Game.Seen(screens[0], "Canvas/Jump"));
        Assert.Equal("graypausebutton", Game.Seen(screens[0], "Canvas/Pause"));
        Assert.Equal("audio press playing", Game.Seen(screens[0], "Canvas"));
        Assert.Equal("ButtonPressed", Game.Seen(screens[1], "PauseMenu/RestartButton"));
        Assert.Equal("\"Quit\"", Game.Seen(screens[1], "QuitButton/Text"));
        Assert.Null(Game.Seen(screens[2], "PauseMenu/RestartButton"));
        Assert.Equal("red, at 3 0", Game.Seen(screens[3], "CheckPoint"));
        Assert.NotNull(Game.Seen(screens[4], "PauseMenu/RestartButton"));
        Assert.StartsWith("Main", screens[5]);
    }

    /// <summary>
    /// Just after a jump the camera shares the robot's x, sits 0.15 above it and has size 0.35.
    /// Sixty frames later the size reads 0.3. The background keeps 202,202,202,0 until BlackZone,
    /// and 200 frames after it reads 36,36,36,0.
    /// </summary>
    [Fact]
    public void Camera()
    {
        string[] screens = Game.Screens(Game.InLevel("press W", "frames 5", "look", "frames 60", "look", "frames 150", "look",
            "touch BlackZone", "frames 200", "look"));
        float[] robot = Game.At(screens[0], "Robot"), view = Game.At(screens[0], "Main Camera");
        Assert.Equal(robot[0], view[0]);
        Assert.Equal(robot[1] + 0.15f, view[1], 0.001f);
        Assert.Contains("size 0.35", Game.Seen(screens[0], "Main Camera"));
        // The trailing space stops sizes such as 0.35 or 0.31 from matching.
        Assert.Contains("size 0.3 ", Game.Seen(screens[1], "Main Camera"));
        Assert.Contains("background 202,202,202,0", Game.Seen(screens[2], "Main Camera"));
        Assert.Contains("background 36,36,36,0", Game.Seen(screens[3], "Main Camera"));
    }

    /// <summary>
    /// Touching LuckyBin shows it at (2, 0) in its batteryfloat state. Its BatteryBlock child is
    /// still shown after 22 frames and gone after 24.
    /// </summary>
    [Fact]
    public void LuckyBin()
    {
        string[] screens = Game.Screens(Game.InLevel("touch LuckyBin", "look", "frames 22", "look", "frames 2", "look"));
        Assert.Equal("at 2 0, batteryfloat", Game.Seen(screens[0], "LuckyBin"));
        Assert.NotNull(Game.Seen(screens[1], "LuckyBin/BatteryBlock"));
        Assert.Null(Game.Seen(screens[2], "LuckyBin/BatteryBlock"));
    }

    /// <summary>
    /// After pickup the Blaster sits at the robot's position plus (0.0351, -0.0527). Pressing A
    /// flips the x offset to -0.0351 and the Blaster faces left. Clicking the USB shows a Shot
    /// state that is over five frames later. On the Blaster helper, OK 2 presses its OK image and
    /// OK 1 closes it, and helpers2 is saved as 1.
    /// </summary>
    [Fact]
    public void Blaster()
    {
        string played = Game.InLevel("touch Blaster", "look", "press A", "look", "touch USBSpawn", "click USB", "look", "frames 5", "look",
            "tap Canvas OK 2", "look", "tap Canvas OK 1", "look");
        string[] screens = Game.Screens(played);
        float[] robot = Game.At(screens[0], "Robot"), blaster = Game.At(screens[0], "Blaster");
        Assert.Equal(robot[0] + 0.0351f, blaster[0], 0.001f);
        Assert.Equal(robot[1] - 0.0527f, blaster[1], 0.001f);
        Assert.Equal(Game.At(screens[1], "Robot")[0] - 0.0351f, Game.At(screens[1], "Blaster")[0], 0.001f);
        Assert.EndsWith("facing left", Game.Seen(screens[1], "Blaster"));
        Assert.Contains("Shot", Game.Seen(screens[2], "Blaster"));
        Assert.DoesNotContain("Shot", Game.Seen(screens[3], "Blaster"));
        Assert.StartsWith("\"You got a Blaster.", Game.Seen(screens[0], "HelperBlaster/HelperText"));
        Assert.Equal("OKpressed", Game.Seen(screens[4], "HelperBlaster/ImageOK"));
        Assert.Null(Game.Seen(screens[5], "HelperBlaster/HelperText"));
        Assert.Contains("helpers2\t1\n", played);
    }

    /// <summary>
    /// Leaving and touching USBSpawn again must not bring a second USB. After one click with the
    /// Blaster, the charge reads 46 and the health sprite reads 90, 80 or 70. The speech text is
    /// gone 150 frames later. Eight more clicks put the USB in its Die state, and 25 frames after
    /// that it is no longer shown.
    /// </summary>
    [Fact]
    public void UsbEnemy()
    {
        string[] screens = Game.Screens(Game.InLevel(new[] { "touch Blaster", "touch USBSpawn", "leave USBSpawn", "touch USBSpawn", "look", "click USB", "look", "frames 150", "look" }
            .Concat(Game.Repeat(8, "click USB")).Concat(new[] { "look", "frames 25", "look" }).ToArray()));
        Assert.Single(screens[0].Split('\n'), line => line.StartsWith("USB: "));
        Assert.Equal("at 5.6 0, audio USBAppearing", Game.Seen(screens[0], "USB"));
        Assert.Equal("\"Information or death!\"", Game.Seen(screens[0], "USBCanvas/USBText"));
        Assert.Equal(46, Game.Charge(screens[1]));
        Assert.Contains(Game.Seen(screens[1], "USB/Health"), new[] { "Health90, at 5.6 0", "Health80, at 5.6 0", "Health70, at 5.6 0" });
        Assert.Null(Game.Seen(screens[2], "USBCanvas/USBText"));
        Assert.Contains("Die", Game.Seen(screens[3], "USB"));
        Assert.Null(Game.Seen(screens[4], "USB"));
    }

    /// <summary>
    /// BirdSpawn also yields one bird when entered twice, placed at x 6.09 to 6.1 and y 0.1. Within
    /// 50 frames the bird moves left of 6.05. The bird is still shown after two touch-and-leave
    /// contacts and gone after three more.
    /// </summary>
    [Fact]
    public void CyberBird()
    {
        string[] screens = Game.Screens(Game.InLevel(new[] { "touch BirdSpawn", "leave BirdSpawn", "touch BirdSpawn", "look", "frames 50", "look" }
            .Concat(Game.Repeat(2, "touch CyberBird", "leave CyberBird")).Concat(new[] { "look" })
            .Concat(Game.Repeat(3, "touch CyberBird", "leave CyberBird")).Concat(new[] { "look" }).ToArray()));
        Assert.Single(screens[0].Split('\n'), line => line.StartsWith("CyberBird: "));
        Assert.InRange(Game.At(screens[0], "CyberBird")[0], 6.09f, 6.1f);
        Assert.Equal(0.1f, Game.At(screens[0], "CyberBird")[1]);
        Assert.True(Game.At(screens[1], "CyberBird")[0] < 6.05f);
        Assert.NotNull(Game.Seen(screens[2], "CyberBird"));
        Assert.Null(Game.Seen(screens[3], "CyberBird"));
    }

    /// <summary>
    /// The last number of the Lives line grows to 19..20 over 99 frames after BirdSpawn. Five bird
    /// contacts and 40 frames bring it down by at least 5 but leave it at 1 or more, with no
    /// restart menu. USBSpawn plus 1300 frames ends with the restart menu shown.
    /// </summary>
    [Fact]
    public void DangerOverlay()
    {
        string[] screens = Game.Screens(Game.InLevel(new[] { "touch BirdSpawn", "frames 99", "look" }
            .Concat(Game.Repeat(5, "touch CyberBird", "leave CyberBird")).Concat(new[] { "frames 40", "look", "touch USBSpawn", "frames 1300", "look" }).ToArray()));
        float grown = Game.Number(Game.Seen(screens[0], "Canvas/Lives").Split(',').Last());
        Assert.InRange(grown, 19, 20);
        Assert.InRange(Game.Number(Game.Seen(screens[1], "Canvas/Lives").Split(',').Last()), 1, grown - 5);
        Assert.Null(Game.Seen(screens[1], "PauseMenu/RestartButton"));
        Assert.NotNull(Game.Seen(screens[2], "PauseMenu/RestartButton"));
    }

    /// <summary>
    /// The trapdoor at (6.5, 0) is rotated -90 after BirdSpawn. It is back unrotated after the five
    /// contacts and one frame, and rotated -90 again right after USBSpawn.
    /// </summary>
    [Fact]
    public void Trapdoor()
    {
        string[] screens = Game.Screens(Game.InLevel(new[] { "look", "touch BirdSpawn", "look" }
            .Concat(Game.Repeat(5, "touch CyberBird", "leave CyberBird")).Concat(new[] { "frames 1", "look", "touch USBSpawn", "look" }).ToArray()));
        Assert.Equal("at 6.5 0", Game.Seen(screens[0], "Trapdoor"));
        Assert.Equal("at 6.5 0, rotated -90", Game.Seen(screens[1], "Trapdoor"));
        Assert.Equal("at 6.5 0", Game.Seen(screens[2], "Trapdoor"));
        Assert.Equal("at 6.5 0, rotated -90", Game.Seen(screens[3], "Trapdoor"));
    }

    /// <summary>
    /// The elevator buttons are not shown before touching the Lift, and Enter and Exit 2 press and
    /// release button 2. Dep 3, 2 and 1, each given 100 frames, bring the lift to y 0.8, 0.4 and 0
    /// at x 7. Leaving the Lift hides the buttons again.
    /// </summary>
    [Fact]
    public void Elevator()
    {
        string[] screens = Game.Screens(Game.InLevel("look", "touch Lift", "tap Lift Enter 2", "look", "tap Lift Exit 2", "tap Lift Dep 3", "frames 100", "look",
            "tap Lift Dep 2", "frames 100", "look", "tap Lift Dep 1", "frames 100", "leave Lift", "look"));
        Assert.Null(Game.Seen(screens[0], "Elevator/1"));
        Assert.Equal("pressed", Game.Seen(screens[1], "Elevator/2"));
        Assert.Equal("released", Game.Seen(screens[2], "Elevator/2"));
        Assert.Equal("at 7 0.8", Game.Seen(screens[2], "Lift"));
        Assert.Equal("at 7 0.4", Game.Seen(screens[3], "Lift"));
        Assert.Equal("at 7 0", Game.Seen(screens[4], "Lift"));
        Assert.Null(Game.Seen(screens[4], "Elevator/1"));
    }

    /// <summary>
    /// The first helper shows at the start. OK1 1 presses its OK image and OK1 3 closes it. Ladder,
    /// Urn, Trigger and CheckPoint then bring up helpers 2 to 5 together, and Trigger is no longer
    /// shown. Closing them, with Ladder and Urn left and re-entered in between, must show no helper
    /// again and print no exception, and helpers is saved as 1.
    /// </summary>
    [Fact]
    public void Tutorial()
    {
        string played = Game.InLevel("look", "tap Robot OK1 1", "look", "tap Robot OK1 3", "touch Ladder", "touch Urn", "touch Trigger", "touch CheckPoint", "look",
            "tap Robot OK2 3", "tap Robot OK3 3", "leave Ladder", "leave Urn", "touch Ladder", "touch Urn", "tap Robot OK4 3", "tap Robot OK5 3", "look");
        string[] screens = Game.Screens(played);
        Assert.StartsWith("\"It is your 2d area.", Game.Seen(screens[0], "Helper1/HelperText"));
        Assert.Equal("OKpressed", Game.Seen(screens[1], "Helper1/ImageOK"));
        Assert.Null(Game.Seen(screens[2], "Helper1/HelperText"));
        Assert.StartsWith("\"You went down by ladder.", Game.Seen(screens[2], "Helper2/HelperText"));
        Assert.StartsWith("\"It is a lucky bin.", Game.Seen(screens[2], "Helper3/HelperText"));
        Assert.StartsWith("\"You came to place without way.", Game.Seen(screens[2], "Helper4/HelperText"));
        Assert.StartsWith("\"Also here are checkpoints.", Game.Seen(screens[2], "Helper5/HelperText"));
        Assert.Null(Game.Seen(screens[2], "Trigger"));
        Assert.DoesNotContain("Helper", screens[3]);
        Assert.DoesNotContain("Exception", played);
        Assert.Contains("helpers\t1\n", played);
    }

    /// <summary>
    /// Touching Finish returns to Main with level 1's progress bar completed and 1levelcompleted
    /// saved. Level 2 is no longer locked, so OpenScene 2 loads scene 2, where KillObject without a
    /// checkpoint shows the restart menu.
    /// </summary>
    [Fact]
    public void LevelCompleted()
    {
        string played = Game.InLevel("touch CheckPoint", "touch Finish", "look", "tap Canvas OpenLevelUI 2", "look", "tap Canvas OpenScene 2", "touch KillObject", "look");
        string[] screens = Game.Screens(played);
        Assert.StartsWith("Main", screens[0]);
        Assert.Equal("ProgressBarCompleted", Game.Seen(screens[0], "Level1/ProgressBar"));
        Assert.Null(Game.Seen(screens[1], "Level2/Locked"));
        Assert.StartsWith("2", screens[2]);
        Assert.NotNull(Game.Seen(screens[2], "PauseMenu/RestartButton"));
        Assert.Contains("1levelcompleted\tcompleted\n", played);
    }

    /// <summary>
    /// Seven touch-and-leave contacts with KillObject must print Ad shown. IsReady is read after
    /// Play returns, from the static flag the run left set.
    /// </summary>
    [Fact]
    public void Ads()
    {
        string played = Game.InLevel(Game.Repeat(7, "touch KillObject", "leave KillObject"));
        Assert.True(Advertisement.IsReady());
        Assert.Contains("Ad shown\n", played);
    }
}
