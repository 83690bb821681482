using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does Unity's part: starts at the title, runs frames and turns typed lines into
// the player's keys, taps, toggles, contacts and clicks; `look` prints the screen.
public class Host
{
    /// <summary>
    /// Seconds given as Time.deltaTime to every frame the host runs: `frames 50` is one second of
    /// game time, and gravity takes about 0.196 off a body's vertical speed each frame.
    /// </summary>
    public const float FrameTime = 0.02f;

    public Host(string prefsFile)
    {
        // Both hooks must be set before the first Frame, which finds the scene queued by Start and
        // calls BuildScene on it without a null check.
        EngineLoop.BuildScene = Scenes.Build;
        EngineLoop.AfterPhysics = Scenes.KeepOnFloor;
        EngineLoop.Start(prefsFile, "PreMain");
        // This frame builds PreMain and runs its scripts' Start and first Update, so the first
        // command already meets the title screen.
        EngineLoop.Frame(FrameTime);
    }

    // Ends at the end of input, saving PlayerPrefs as Unity does on quit.
    public void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            Command(line);
        }
        EngineLoop.Quit();
    }

    public void Command(string line)
    {
        // Empty entries are dropped, so "tap  Robot   Jump" still gives three words; a tab is not
        // a separator.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string command = words[0];
        int frames;
        KeyCode key;
        if (command == "look" && words.Length == 1)
        {
            Look();
            return;
        }
        // `frames 0` is accepted and runs nothing; a negative or non-numeric count fails here and,
        // as "frames" is no object command, ends as "cannot read".
        if (command == "frames" && words.Length == 2 && int.TryParse(words[1], out frames) && frames >= 0)
        {
            Frames(frames);
            return;
        }
        if ((command == "press" || command == "release") && words.Length == 2)
        {
            if (!Enum.TryParse(words[1], true, out key))
            {
                Console.WriteLine("no key " + words[1] + " (A, D, W, E, Space)");
                return;
            }
            if (command == "press")
            {
                EngineLoop.Press(key);
            }
            else
            {
                EngineLoop.Release(key);
            }
            // Press and release only queue the key; the engine clears both queues at the end of
            // this frame, so a press counts as down for exactly one frame.
            Frames(1);
            return;
        }
        bool known = command == "tap" || command == "toggle" || command == "touch" || command == "leave" || command == "click";
        // tap takes an object, a message and an optional argument (3 or 4 words), the others only
        // an object (2 words): "tap Robot" and "click A B" are both rejected.
        if (!known || words.Length < 2 || words.Length > (command == "tap" ? 4 : 2) || (command == "tap" && words.Length < 3))
        {
            Console.WriteLine("cannot read: " + line);
            return;
        }
        GameObject target = GameObject.Find(words[1]);
        if (target == null)
        {
            Console.WriteLine("no active object " + words[1]);
            return;
        }
        if (command == "toggle")
        {
            Toggle toggle = target.GetComponent<Toggle>();
            if (toggle == null)
            {
                Console.WriteLine(words[1] + " is no toggle");
                return;
            }
            // Unlike the other object commands a toggle runs no frame; scripts meet the new value
            // when a later command advances time.
            toggle.isOn = !toggle.isOn;
            return;
        }
        if (command == "tap")
        {
            // "tap Canvas Go 3" sends the int 3 through Argument; with no argument the message
            // goes out with null.
            target.SendMessage(words[2], words.Length == 4 ? Argument(words[3]) : null);
        }
        if (command == "click")
        {
            target.SendMessage("OnMouseDown");
        }
        if (command == "touch" || command == "leave")
        {
            GameObject robot = GameObject.FindWithTag("Player");
            if (robot == null || target.GetComponent<Collider2D>() == null || target == robot)
            {
                Console.WriteLine("the robot cannot touch " + words[1]);
                return;
            }
            if (command == "leave" && !EngineLoop.IsTouching(robot, target))
            {
                Console.WriteLine("the robot is not touching " + words[1]);
                return;
            }
            if (command == "touch")
            {
                // Touch sends Enter at once and ignores a pair already touching, so a repeated
                // touch sends no second Enter; this command's frame then delivers the first Stay.
                EngineLoop.Touch(robot, target);
            }
            else
            {
                EngineLoop.Leave(robot, target);
            }
        }
        Frames(1);
    }

    /// <summary>
    /// Tries int, then bool, then keeps the text: "3" gives 3, "True" a bool, and "1.5" stays the
    /// string "1.5".
    /// </summary>
    static object Argument(string word)
    {
        int number;
        bool flag;
        if (int.TryParse(word, out number))
        {
            return number;
        }
        if (bool.TryParse(word, out flag))
        {
            return flag;
        }
        return word;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.Frame(FrameTime);
        }
    }

    // The scene's name, then a line for each active object with something to see.
    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Look(root);
        }
    }

    static void Look(GameObject shown)
    {
        // Returning before the children are visited leaves an inactive object's whole subtree out.
        if (!shown.activeSelf)
        {
            return;
        }
        List<string> seen = new List<string>();
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
        Camera camera = shown.GetComponent<Camera>();
        Toggle toggle = shown.GetComponent<Toggle>();
        Animator animator = shown.GetComponent<Animator>();
        AudioSource audio = shown.GetComponent<AudioSource>();
        if (text != null)
        {
            seen.Add("\"" + text.text + "\"" + Colour(text.color));
        }
        if (image != null)
        {
            seen.Add((image.sprite != null ? image.sprite.name : "image") + Colour(image.color));
        }
        if (sprite != null && sprite.sprite != null)
        {
            seen.Add(sprite.sprite.name);
        }
        if (toggle != null)
        {
            seen.Add(toggle.isOn ? "on" : "off");
        }
        if (!(shown.transform is RectTransform) && (sprite != null || camera != null || shown.GetComponent<Collider2D>() != null))
        {
            seen.Add("at " + Number(shown.transform.position.x) + " " + Number(shown.transform.position.y));
        }
        if (shown.GetComponent<Rigidbody2D>() != null || shown.transform.localScale.x < 0)
        {
            seen.Add(shown.transform.localScale.x < 0 ? "facing left" : "facing right");
        }
        Quaternion rotation = shown.transform.rotation;
        // A turn θ about z has quaternion (0, 0, sin θ/2, cos θ/2), so doubling atan2(z, w) gives
        // θ, rounded to 0.1° so tinier turns read as none; an atan2 of 135° gives 270, printed as
        // -90.
        double angle = Math.Round(2 * Math.Atan2(rotation.z, rotation.w) * 180 / Math.PI, 1);
        if (angle != 0)
        {
            seen.Add("rotated " + Number(angle > 180 ? angle - 360 : angle));
        }
        if (camera != null)
        {
            seen.Add("size " + Number(camera.orthographicSize) + " background" + Colour(camera.backgroundColor));
        }
        if (animator != null)
        {
            foreach (KeyValuePair<string, bool> flag in animator.bools)
            {
                if (flag.Value)
                {
                    seen.Add(flag.Key);
                }
            }
        }
        if (audio != null)
        {
            if (audio.clip != null)
            {
                // frameCount rises at the end of each frame, so a clip played during the last
                // frame run has playedFrame one below it: Play in frame 10 leaves frameCount 11
                // and prints "playing".
                seen.Add("audio " + audio.clip.name + (audio.playedFrame == EngineLoop.frameCount - 1 ? " playing" : ""));
            }
            if (audio.mute)
            {
                seen.Add("muted");
            }
        }
        if (seen.Count > 0)
        {
            Transform parent = shown.transform.parent;
            // Only the direct parent's name is prefixed, which tells the level cards' same-named
            // children apart, as in "Level3/ButtonPlay".
            Console.WriteLine((parent != null ? parent.gameObject.name + "/" : "") + shown.name + ": " + string.Join(", ", seen));
        }
        for (int i = 0; i < shown.transform.childCount; i++)
        {
            Look(shown.transform.GetChild(i).gameObject);
        }
    }

    static string Colour(Color color)
    {
        // Each channel becomes 0 to 255; opaque white prints nothing, and the level's red, fully
        // transparent Lives image prints " 255,0,0,0".
        Color32 c = color;
        return c.r == 255 && c.g == 255 && c.b == 255 && c.a == 255 ? "" : " " + c.r + "," + c.g + "," + c.b + "," + c.a;
    }

    static string Number(double value)
    {
        // At most three decimals with a dot in any culture: 0.15 gives "0.15", 1.23456 gives
        // "1.235", 2.0 gives "2".
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
