// Stand-in for the Unity engine: only what makes the scripts' `using UnityEngine.SceneManagement`
// compile; they load no scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
