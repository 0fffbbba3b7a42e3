// Stand-in for the Unity engine: the scripts only name this namespace, which needs one type.
namespace UnityEngine.SceneManagement
{
    public class SceneManager { }
}
