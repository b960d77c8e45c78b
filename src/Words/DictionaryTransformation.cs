/*
 * Component hook through which the dictionary loader rewrites each word when custom filtering is
 * on.
 */
using UnityEngine;

namespace Gamelogic.Words
{
	public abstract class DictionaryTransformation : GLMonoBehaviour
	{
		public abstract string TransformWord(string word);
	}
}
