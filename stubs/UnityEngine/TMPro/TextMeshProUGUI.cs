// Stand-in for the Unity engine's TextMesh Pro: a text that the HUD writes.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
