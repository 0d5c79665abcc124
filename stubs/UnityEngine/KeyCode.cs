// Stand-in for UnityEngine.KeyCode, with Unity's numeric values.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		Alpha1 = 49,
		Alpha2 = 50,
		A = 97,
		D = 100,
		Mouse0 = 323
	}
}
