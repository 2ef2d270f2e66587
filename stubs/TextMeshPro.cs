// Stand-in for TextMesh Pro: a text component that holds its text and draws nothing.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}
