/*
 * Lets a grid build an edge grid over the same point type.
 */
namespace Gamelogic.Grids
{
	public interface ISupportsEdgeGrid<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		IGrid<TNewCell,TPoint> MakeEdgeGrid<TNewCell>();
	}
}
