using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Gamelogic.Grids
{
	/// <summary>
	/// The base of grids whose cells all share the same neighbor directions. It stores the cells;
	/// a concrete grid gives its shape and its directions. A cell that was never set holds the
	/// default value of TCell.
	/// </summary>
	public abstract class AbstractUniformGrid<TCell, TPoint> : IGrid<TCell, TPoint>
		where TPoint : IGridPoint<TPoint>
	{
		private readonly Dictionary<TPoint, TCell> cells = new Dictionary<TPoint, TCell>();

		/// <summary>
		/// The directions from any cell to its neighbors.
		/// </summary>
		public abstract IEnumerable<TPoint> NeighborDirections { get; }

		public TCell this[TPoint point]
		{
			get
			{
				TCell cell;
				cells.TryGetValue(point, out cell);

				return cell;
			}
			set { cells[point] = value; }
		}

		object IGrid<TPoint>.this[TPoint point]
		{
			get { return this[point]; }
			set { this[point] = (TCell) value; }
		}

		public IEnumerable<TCell> Values
		{
			get { return this.Select(point => this[point]); }
		}

		IEnumerable IGrid<TPoint>.Values
		{
			get { return Values; }
		}

		public abstract bool Contains(TPoint point);

		/// <summary>
		/// Enumerates the points of the grid's shape.
		/// </summary>
		public abstract IEnumerator<TPoint> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerable<TPoint> GetStoragePoints()
		{
			return this;
		}

		public abstract IEnumerable<TPoint> GetAllNeighbors(TPoint point);

		public abstract IGrid<TNewCell, TPoint> CloneStructure<TNewCell>();

		public abstract IEnumerable<TPoint> GetLargeSet(int n);
	}
}
