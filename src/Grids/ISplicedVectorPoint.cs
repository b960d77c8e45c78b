namespace Gamelogic.Grids
{
	/// <summary>
	/// A grid point made of a base vector point and an index within the splice of cells at that
	/// base point.
	/// </summary>
	public interface ISplicedVectorPoint<TPoint, TBasePoint> : IGridPoint<TPoint>
		where TPoint : ISplicedVectorPoint<TPoint, TBasePoint>
		where TBasePoint : IVectorPoint<TBasePoint>
	{
		/// <summary>
		/// Returns this point moved by the given direction.
		/// </summary>
		TPoint MoveBy(TPoint direction);

		/// <summary>
		/// Returns the opposite direction.
		/// </summary>
		TPoint Negate();
	}
}
