// Stand-in for Unity's TextMeshPro package, written from what the scripts call; nothing is drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
