using System.Collections;
using System.Collections.Generic;

namespace Gamelogic.Grids
{	
	/// <summary>
	/// A grid of a given type. A grid is functional mapping, with a domain
	/// and a target. A grid also supports an efficiently enumerable domain,
	/// that is, for every point there exists an 'index' such that Element(index)
	/// corresponds to that point. Grids theoretically are 'largely' closed under many 
	/// operations, except those involving extrcation of the points.
	/// 
	/// A default, non-generic grid interface is provided because some libraries
	/// are unable to support generics. This is also why IGrid does not have 
	/// internal class methods.
	/// </summary>
	public interface IGrid<TPoint> :
		IGridSpace<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// Gets or sets the value at the specified point.
		/// </summary>
		/// 
		/// <param name="point">A valid grid point.</param>
		/// <returns>The value.</returns>
		object this[TPoint point] { get; set; }

		/// <summary>
		/// Returns the neighbors of a point in this grid.
		/// </summary>
		IEnumerable<TPoint> GetAllNeighbors(TPoint point);
		/// <summary>
		/// Returns an empty grid with the same shape as this one but a different cell type.
		/// </summary>
		IGrid<TNewCell, TPoint> CloneStructure<TNewCell>();

		/// <summary>
		/// Gets the large set containing all points with a certain distance from 
		/// the middle.
		/// </summary>
		IEnumerable<TPoint> GetLargeSet(int n);
		/// <summary>
		/// Enumerates the points where cells are actually stored, which may differ from the points
		/// of the shape.
		/// </summary>
		IEnumerable<TPoint> GetStoragePoints();
		/// <summary>
		/// Cell values in untyped form; the generic IGrid below hides this with a typed version.
		/// </summary>
		IEnumerable Values { get; }
	}

	public interface IGrid<TCell, TPoint>:	
		IGrid<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// The typed indexer hides the object indexer, so callers get TCell values without casts.
		/// </summary>
		new TCell this[TPoint point] { get; set; }
		new IEnumerable<TCell> Values { get; }
	}
}
