/*
 * Lets a grid build a vertex grid over the same point type.
 */
namespace Gamelogic.Grids
{
	public interface ISupportsVertexGrid<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		IGrid<TNewCell,TPoint> MakeVertexGrid<TNewCell>();
	}
}
