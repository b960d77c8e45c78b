/*
 * Names the two planes a map can lie in: XY or XZ.
 */
namespace Gamelogic.Grids
{
	[System.Serializable]
	public enum MapPlane
	{
		XY,
		XZ
	}
}
