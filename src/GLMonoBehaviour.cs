using UnityEngine;

namespace Gamelogic
{
	/// <summary>
	/// The base of the library's scripts that the engine hosts.
	/// </summary>
	[Version(1, 0, 0)]
	public class GLMonoBehaviour : MonoBehaviour
	{
	}
}
