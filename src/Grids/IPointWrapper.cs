namespace Gamelogic.Grids
{
	/// <summary>
	/// Defines a wrapping operation on grid points.
	/// 
	/// A wrapped grid is a grid that behaves the same way as its inner grid,
	/// but a call to Wrap(p) always returns a point in the inner grid.
	/// 
	///
	/// Used by GridMaps to implement a wrapped map.
	/// </summary>
	public interface IPointWrapper<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// Wraps a point around.
		/// </summary>
		TPoint Wrap(TPoint point);
	}
}
