// Stand-in for the engine's (UnityEngine) script base class. The engine is not to be had here:
// it calls a script's Start() and Update() by name, so the base holds nothing.
namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}
