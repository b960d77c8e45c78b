/*
 * Declares one presentation refresh call, with a flag to force it.
 */
namespace Gamelogic.Grids
{
	public interface IGLScriptableObject
	{
		void __UpdatePresentation(bool forceUpdate);
	}
}
