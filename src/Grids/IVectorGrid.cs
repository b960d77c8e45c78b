/*
 * Declares a grid over spliced vector points whose neighbor directions depend on a cell index.
 */
using System.Collections.Generic;

namespace Gamelogic.Grids
{
	public interface IVectorGrid<TCell, TPoint, TBasePoint> :
		IGrid<TCell,TPoint>
		where TPoint: ISplicedVectorPoint<TPoint, TBasePoint> 
		where TBasePoint: IVectorPoint<TBasePoint>
	{
		IEnumerable<TPoint> GetNeighborDirections(int cellIndex);
	}
}
