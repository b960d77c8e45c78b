namespace Gamelogic.Grids
{
	/// <summary>
	/// A 2D mapping between grid points and the world.
	/// </summary>
	public interface IMap<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
	}
}
