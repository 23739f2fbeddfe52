// Stand-in for Unity's UI, events, scene manager and social platform namespaces, as far as the
// scripts in src/ reach them.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// The listener list is walked directly, so adding a listener during Invoke throws here,
    /// whereas Unity runs a prepared copy of its calls and allows it.
    /// </summary>
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = Color.white;

        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners)
                call();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Player.levelName };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Player.Load(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Player.Load(sceneName);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Only imported by practicemode; nothing in it is called.</summary>
    internal interface ISocialPlatform
    {
    }
}
