using System.Collections.Generic;

namespace Gamelogic.Grids
{
	/// <summary>
	/// Allows access to the edges of an object.
	/// </summary>
	/// <typeparam name="TVertexPoint">The point for an edge.</typeparam>
	public interface ISupportsEdges<TVertexPoint>
	{
		/// <summary>
		/// Enumerates the points of the edges of this object.
		/// </summary>
		IEnumerable<TVertexPoint> GetEdges();
	}
}
