// Stand-in for TextMesh Pro: a UI text that only holds its string.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
