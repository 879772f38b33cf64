// Stand-in for the Unity engine, not Unity itself: UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement, and UnityEngine.Advertisements (ads are a service: shown ads are printed).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (Action<T0> call in listeners)
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class InputField : MonoBehaviour
    {
        string value = "";
        public Text textComponent;
        public Events.UnityEvent<string> onEndEdit = new Events.UnityEvent<string>();

        public string text
        {
            get { return value; }
            set
            {
                this.value = value;
                if (textComponent != null)
                {
                    textComponent.text = value;
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the scene is built at the end of the frame, by the builder that the host added under its name
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Load(string placementId) => Console.WriteLine("Ad requested: " + placementId);

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId) => Console.WriteLine("Ad shown: " + placementId);
    }
}
