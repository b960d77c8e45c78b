using System.Collections.Generic;

namespace Gamelogic.Grids 
{
	/// <summary>
	/// A shape presents a rigid region in a virtual grid. Shapes are meant to be
	/// serializable.
	/// </summary>
	public interface IShape<TPoint>:IEnumerable<TPoint>
		where TPoint:IGridPoint<TPoint>
	{
		/// <summary>
		/// True only when the point lies inside the shape.
		/// </summary>
		bool Contains(TPoint point);
	}
}
