// Stand-in for Unity's engine (UnityEngine), written from what Blockingo's scripts and host call.
// It is no part of the game: bodies, colliders, camera, animator, sound and sprites as plain data.
using System.Collections.Generic;

namespace UnityEngine
{
    // Moves its object by velocity each frame, under gravity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Camera : Component
    {
        public Color backgroundColor;
        public float orthographicSize;
    }

    public class Animator : Component
    {
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    // Placeholder clips are silent: a clip is over at the end of the frame it started in.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        internal int playedFrame = -1;

        public bool isPlaying
        {
            get { return playedFrame == EngineLoop.frameCount; }
        }

        public void Play()
        {
            playedFrame = EngineLoop.frameCount;
        }

        public void Stop()
        {
            playedFrame = -1;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
