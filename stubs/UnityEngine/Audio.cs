/*
 * Stand-in for the Unity engine: sound and UI text. There is no sound device here, so Play prints
 * the clip's name; clips are blank placeholders that hold only a name.
 */
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;

        public void Play() { Console.WriteLine("sound: " + clip?.name); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: src/ names this namespace in a using line only.</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.AI
{
    /// <summary>Empty: src/ names this namespace in a using line only.</summary>
    public class NavMeshAgent
    {
    }
}
