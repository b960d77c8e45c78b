using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Gamelogic.Grids
{
    /// <summary>
    /// Provides a way to handle lists of points the same way lists of Objects are handled.</br>
    /// A PointList just wraps a standard List, providing an identical interface</br>
    /// adjusted to work with points.
    /// </summary>
    /// <typeparam name="TPoint"></typeparam>
    public class PointList<TPoint> : IList<TPoint>
    {
        /// <summary>
        /// Every member forwards to this list, so it holds all state and all edits go through the
        /// methods below.
        /// </summary>
        private readonly List<TPoint> points;

        /// <summary>
        /// Creates a new <code>PointList.</code>
        /// </summary>
        public PointList()
        {
            points = new List<TPoint>();
        }

        /// <summary>
        /// Creates a new <code>PointList.</code>
        /// </summary>
        /// <param name="collection">
        /// The collection tha points in the new <code>PointList</code>
        ///  should be drawn from.
        /// </param>
        public PointList(IEnumerable<TPoint> collection)
        {
            // Copies the collection, so later changes to it do not show in this list.
            points = new List<TPoint>(collection);
        }

        /// <summary>
        /// Creates a new <code>PointList.</code>
        /// </summary>
        /// <param name="capacity">
        /// The maximum capacity of the list.
        /// </param>
        public PointList(int capacity)
        {
            // The capacity only sets aside space up front; the list still grows past it as points
            // are added.
            points = new List<TPoint>(capacity);
        }


	    IEnumerator IEnumerable.GetEnumerator()
	    {
	        return points.GetEnumerator();
	    }

	    public IEnumerator<TPoint> GetEnumerator()
		{
			return points.GetEnumerator();
		}

	    public void Add(TPoint point)
	    {
	        points.Add(point);
	    }

	    public void Clear()
	    {
	        points.Clear();
	    }

	    public bool Contains(TPoint point)
	    {
	        // Matches with TPoint.Equals in a linear scan rather than with the list's default
	        // comparer.
	        return points.Any(x => x.Equals(point));
	    }

	    public void CopyTo(TPoint[] array, int arrayIndex)
	    {
	        points.CopyTo(array, arrayIndex);
	    }

	    public bool Remove(TPoint point)
	    {
	        // Removes only the first equal point; later duplicates stay.
	        var index = points.FindIndex(x => x.Equals(point));

	        if (index >= 0)
	        {
	            points.RemoveAt(index);
	            return true;
	        }

	        return false;
	    }

	    public int Count => points.Count;

	    public bool IsReadOnly => false;

	    public int IndexOf(TPoint point)
	    {
	        return points.FindIndex(x => x.Equals(point));
	    }

	    public int LastIndexOf(TPoint point)
	    {
	        return points.FindLastIndex(x => x.Equals(point));
	    }

	    public void Insert(int index, TPoint point)
	    {
	        points.Insert(index, point);
	    }

	    public void RemoveAt(int index)
	    {
	        points.RemoveAt(index);
	    }

		public TPoint this[int index]
		{
			get => points[index];
		    set => points[index] = value;
		}

	    public void RemoveAllBut(Predicate<TPoint> match)
	    {
	        // Inverts the predicate, so points that match are kept and all others are removed.
	        points.RemoveAll(point => !match(point));
	    }

	    public void RemoveAll(Predicate<TPoint> match)
	    {
	        // Walks backwards so that RemoveAt never shifts a point not yet visited. A forward
	        // loop would skip the point after each removal.
	        for (var i = points.Count - 1; i >= 0; i--)
	        {
	            if(match(points[i])) points.RemoveAt(i);
	        }
	    }
	}



    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Copies the sequence into a new list; the constraint limits this to grid points.
        /// </summary>
        public static PointList<TPoint> ToPointList<TPoint>(this IEnumerable<TPoint> list) where TPoint : IGridPoint<TPoint>
        {
            return new PointList<TPoint>(list);
        }
    }
}
