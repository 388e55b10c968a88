// A plain stand-in for the game engine's UI text, not the engine itself.
namespace UnityEngine.UI {

	public class Text : Behaviour {
	}
}
