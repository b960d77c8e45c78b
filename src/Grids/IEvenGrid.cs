/*
 * Declares a vector grid over spliced points that also reports its principle neighbor directions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gamelogic.Grids
{
	public interface IEvenGrid<TCell, TPoint, TBasePoint> : 
		IVectorGrid<TCell,TPoint,TBasePoint>
		where TPoint: ISplicedVectorPoint<TPoint, TBasePoint>
		where TBasePoint: IVectorPoint<TBasePoint>
	{
		IEnumerable<TPoint> GetPrincipleNeighborDirections();
	}
}
