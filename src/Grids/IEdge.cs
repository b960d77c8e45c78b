using System.Collections.Generic;

namespace Gamelogic.Grids
{
	/// <summary>
	/// An edge object.
	/// </summary>
	/// 
	/// <typeparam name="TPoint">The grid point for the edge.</typeparam>
	public interface IEdge<TPoint>
	{
		/// <summary>
		/// Returns the faces (cells) that share this edge.
		/// </summary>
		IEnumerable<TPoint> GetEdgeFaces();
	}
}
