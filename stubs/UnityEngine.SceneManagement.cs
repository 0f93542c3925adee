// Stand-in for Unity's scene loading: records the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string loaded;
    public static void LoadScene(string sceneName) { loaded = sceneName; }
}
