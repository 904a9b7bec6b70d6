// A stand-in for the Unity engine: UI, and scenes that the host builds.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        private static int _activeIndex;
        public static Scene GetActiveScene() => new(_activeIndex);

        public static void LoadScene(int sceneBuildIndex)
        {
            _activeIndex = sceneBuildIndex;
            // Destroys every object at once; Unity loads the scene next frame.
            GameObject.all.ForEach(Object.Destroy);
            GameObject.all.Clear();
        }
    }
}
