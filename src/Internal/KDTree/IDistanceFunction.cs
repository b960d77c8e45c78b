using UnityEngine;

namespace Gamelogic.Internal.KDTree 
{
	public interface IDistanceFunction
	{
		/// <summary>
		/// Distance between two points under this metric.
		/// </summary>
		float Distance(Vector2 p1, Vector2 p2);
		/**
		 * Assumes the point is outside the rectangle.
		 */
		float DistanceToRectangle(Vector2 point, Vector2 min, Vector2 max);
	}
}
