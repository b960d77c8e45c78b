using System;

namespace Gamelogic.Grids
{
	/// <summary>
	/// The non-generic base of grid points.
	/// </summary>
	public interface IGridPoint
	{
	}

	/// <summary>
	/// Defines a grid point.
	/// </summary>
	/// <typeparam name="TPoint">The type of the point (construction argument).</typeparam>
	public interface IGridPoint<TPoint>:IGridPoint,IEquatable<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// Distance between this point and another point of the same type.
		/// </summary>
		int DistanceFrom(TPoint other);

		/// <summary>
		/// Index of this point within its splice, from 0 up to SpliceCount.
		/// </summary>
		int SpliceIndex
		{
			get;
		}

		int SpliceCount
		{
			get;
		}
	}
}
