using UnityEngine;

namespace Gamelogic.Grids
{
	/// <summary>
	/// Defines a mapping to world coordinates for a given point.
	/// </summary>
	public interface IGridToWorldMap<TPoint> 
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// Returns the 2D world position of the given grid point.
		/// </summary>
		Vector2 this[TPoint point] { get; }
	}
}
