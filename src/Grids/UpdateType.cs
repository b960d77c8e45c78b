/*
 * Names when updates run: in the editor, automatically or manually, or at game start.
 */
namespace Gamelogic.Grids
{
	[System.Serializable]
	public enum UpdateType
	{
		EditorAuto,
		EditorManual,
		GameStart
	}
}
