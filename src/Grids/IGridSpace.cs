using System.Collections.Generic;

namespace Gamelogic.Grids
{
	/// <summary>
	/// A grid or shape (finite grid) is a container of points in a grid, and 
	/// has a property that it can tell which points are inside it. IGridSpace
	/// defines this containment property by the Contains method. Additionally, 
	/// it defines an enumerable, to enumerate all the points inside the grid.
	/// </summary>
	public interface IGridSpace<TPoint>:IEnumerable<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// Returns true iff the given point is inside the grid.
		/// </summary>
		bool Contains(TPoint point);
	}
}
