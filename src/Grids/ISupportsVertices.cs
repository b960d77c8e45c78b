using System.Collections.Generic;

namespace Gamelogic.Grids
{
	/// <summary>
	/// Allows access to the vertices of an object.
	/// </summary>
	/// <typeparam name="TVertexPoint">The point type for a vertex.</typeparam>
	public interface ISupportsVertices<TVertexPoint>
	{
		/// <summary>
		/// Enumerates the points of the vertices of this object.
		/// </summary>
		IEnumerable<TVertexPoint> GetVertices();
	}
}
