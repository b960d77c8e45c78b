using System.Collections.Generic;

namespace Gamelogic.Grids
{
	/// <summary>
	/// An vertex, typically for a tile.
	/// </summary>
	/// <typeparam name="TPoint">The grid point for the vertex.</typeparam>
	public interface IVertex<TPoint>
	{
		/// <summary>
		/// Returns the faces (cells) that meet at this vertex.
		/// </summary>
		IEnumerable<TPoint> GetVertexFaces();
	}
}
