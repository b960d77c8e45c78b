namespace Gamelogic.Grids
{
	/// <summary>
	/// A point that can be used as a vector: points add and negate.
	/// </summary>
	public interface IVectorPoint<TPoint>
		where TPoint:IVectorPoint<TPoint>
	{
		/// <summary>
		/// Returns this point moved by the given vector.
		/// </summary>
		TPoint Translate(TPoint translation);

		/// <summary>
		/// Returns the point that translates by the opposite amount.
		/// </summary>
		TPoint Negate();
	}
}
