/*
 * Chooses which neighbors a rect cell has: main, diagonal, or both.
 */
namespace Gamelogic.Grids
{
	public enum RectNeighborType
	{
		Main,
		Diagonals,
		MainAndDiagonals
	}
}
