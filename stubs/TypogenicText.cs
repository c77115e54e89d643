// Stand-in for the Typogenic text asset's TypogenicText component, which the game's TypogenicGlyphClickEvent only
// holds; the text renderer itself is not rebuilt.
namespace TypogenicText
{
	public class TypogenicText : UnityEngine.MonoBehaviour
	{
	}
}
