/*
 * Places words into a small rectangular grid and reads them back, checking the grid algorithms
 * against a point and grid type defined here. RectPoint serves both as a cell and as a step
 * between cells. RectGrid lists its cells row by row, and Reads checks words forward along given
 * directions. The fill tests check which words fit and that crossing words share cells. The word
 * tests lay out a fixed grid with "cat" across and "to" upward, then look up words and lines from
 * chosen cells, and the last test checks that point lists match points by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;
using Gamelogic.Words.Grids;
using Xunit;
using static Gamelogic.Words.Tests.Helpers;

namespace Gamelogic.Words.Tests
{
	/// <summary>
	/// The caller's point: a cell of a rectangular grid, and also a direction between cells.
	/// </summary>
	public sealed record RectPoint(int X, int Y) : ISplicedVectorPoint<RectPoint, RectPoint>, IVectorPoint<RectPoint>
	{
		/// <summary>
		/// Right, up and the two diagonals. Opposite directions are not listed, so Reads only finds
		/// words that read forward along these.
		/// </summary>
		public static readonly RectPoint[] Directions = {new(1, 0), new(0, 1), new(1, 1), new(1, -1)};

		/// <summary>
		/// A single splice, so every point names one cell.
		/// </summary>
		public int SpliceIndex => 0;
		public int SpliceCount => 1;
		/// <summary>
		/// Chebyshev distance: a diagonal step counts as 1, so (0,0) to (2,1) is 2.
		/// </summary>
		public int DistanceFrom(RectPoint other) => Math.Max(Math.Abs(X - other.X), Math.Abs(Y - other.Y));
		public RectPoint Translate(RectPoint translation) => new(X + translation.X, Y + translation.Y);
		/// <summary>
		/// Moving and translating are the same, since a direction is itself a point.
		/// </summary>
		public RectPoint MoveBy(RectPoint direction) => Translate(direction);
		public RectPoint Negate() => new(-X, -Y);
	}

	/// <summary>
	/// The caller's grid: a rectangle whose cells read right, up and along both diagonals.
	/// </summary>
	public class RectGrid : AbstractUniformGrid<string, RectPoint>, IEvenGrid<string, RectPoint, RectPoint>
	{
		private readonly int width;
		private readonly int height;

		/// <summary>
		/// Width and height must be set before the loop, because enumerating the grid uses them.
		/// With the default null fill, FillGridWithLetters(true) treats every cell not written to
		/// as free.
		/// </summary>
		public RectGrid(int width, int height, string fill = null)
		{
			this.width = width;
			this.height = height;

			foreach (var point in this)
			{
				this[point] = fill;
			}
		}

		public override IEnumerable<RectPoint> NeighborDirections => RectPoint.Directions;
		public IEnumerable<RectPoint> GetNeighborDirections(int cellIndex) => RectPoint.Directions;
		public IEnumerable<RectPoint> GetPrincipleNeighborDirections() => RectPoint.Directions;
		public override bool Contains(RectPoint point) => point.X >= 0 && point.X < width && point.Y >= 0 && point.Y < height;

		/// <summary>
		/// Rows come out with y in the outer loop and x varying fastest, so in a 3 by 3 grid the
		/// first three values are row 0.
		/// </summary>
		public override IEnumerator<RectPoint> GetEnumerator() =>
			Enumerable.Range(0, height).SelectMany(y => Enumerable.Range(0, width).Select(x => new RectPoint(x, y))).GetEnumerator();

		public override IEnumerable<RectPoint> GetAllNeighbors(RectPoint point) => throw new NotSupportedException();
		public override IGrid<TNewCell, RectPoint> CloneStructure<TNewCell>() => throw new NotSupportedException();
		public override IEnumerable<RectPoint> GetLargeSet(int n) => throw new NotSupportedException();

		/// <summary>
		/// Writes each character as a one-letter string, stepping by direction from start.
		/// </summary>
		public void Write(RectPoint start, RectPoint direction, string word)
		{
			foreach (var letter in word)
			{
				this[start] = letter.ToString();
				start = start.Translate(direction);
			}
		}

		/// <summary>
		/// True when the word reads letter by letter from some cell along one of the directions.
		/// </summary>
		public bool Reads(Word word, IEnumerable<RectPoint> directions)
		{
			// For each cell and direction, compares the cells at start, start plus one step and so
			// on with the word's letters at the same index.
			return this.Any(start => directions.Any(direction => Enumerable.Range(0, word.Length)
				.All(i => this[new RectPoint(start.X + i * direction.X, start.Y + i * direction.Y)] == word[i])));
		}
	}

	public class FillGridTests
	{
		private static readonly Word[] words = {W("cat"), W("dog"), W("tiger"), W("hippopotamus"), W("ant"), W("goat")};

		[Fact]
		public void FilledWordsReadAlongTheGridsLines()
		{
			var grid = new RectGrid(6, 6);
			// hippopotamus has twelve letters and can't fit in six cells along any direction, so
			// only the other five are placed.
			var placed = GridAlgorithms.FillGridWithWords(grid, Alphabet, words, new SeededRandom(9));

			Assert.Equal(new[] {"ant", "cat", "dog", "goat", "tiger"}, Strings(placed));
			Assert.All(placed, word => Assert.True(grid.Reads(word, RectPoint.Directions)));
		}

		[Fact]
		public void TheDirectionFunctionDecidesHowWordsLie()
		{
			var grid = new RectGrid(5, 5);
			var directions = RectPoint.Directions.Take(2).ToArray();
			// The function maps a point, a direction index and a forward flag to the next point,
			// taking the negated step when forward is false. The 2 matches the two directions the
			// index can select.
			var placed = GridAlgorithms.FillGridWithWords(grid, Alphabet, words,
				(point, index, forward) => point.Translate(forward ? directions[index] : directions[index].Negate()), 2, new SeededRandom(10));

			Assert.DoesNotContain(W("hippopotamus"), placed);
			Assert.Equal(5, placed.Count);
			Assert.All(placed, word => Assert.True(grid.Reads(word, directions)));
		}

		[Fact]
		public void WordsCrossOnASharedLetter()
		{
			var grid = new RectGrid(4, 4);
			var placed = GridAlgorithms.FillGridWithWords(grid, Alphabet, new[] {W("cart"), W("tar"), W("rat"), W("art")}, new SeededRandom(11));

			// More placed letters than filled cells means at least one cell holds a letter of two
			// words.
			Assert.True(placed.Sum(word => word.Length) > grid.Values.Count(cell => cell != null));
		}

		[Fact]
		public void FillGridWithLettersFillsEmptyCellsOrAll()
		{
			var grid = new RectGrid(3, 3);
			grid.Write(new RectPoint(0, 0), new RectPoint(1, 0), "cat");
			// Passing true fills only the null cells, leaving "cat" on row 0. The next call, with
			// false, overwrites every cell.
			GridAlgorithms.FillGridWithLetters(grid, new LatinAlphabet(new[] {"x", "y"}), true, new SeededRandom(12));

			Assert.Equal("cat", grid[new RectPoint(0, 0)] + grid[new RectPoint(1, 0)] + grid[new RectPoint(2, 0)]);
			Assert.All(grid.Values.Skip(3), cell => Assert.Contains(cell, new[] {"x", "y"}));

			GridAlgorithms.FillGridWithLetters(grid, new LatinAlphabet(new[] {"z"}), false, new SeededRandom(12));
			Assert.All(grid.Values, cell => Assert.Equal("z", cell));
		}
	}

	public class GridWordTests
	{
		private readonly IWordDictionary dictionary = Dictionary("cat", "to", "tar");
		/// <summary>
		/// Here empty strings, not null, mark the free cells.
		/// </summary>
		private readonly RectGrid grid = new RectGrid(4, 3, string.Empty);

		public GridWordTests()
		{
			// Row 0 reads c, a, t; (2,1) holds o, so "to" runs up from (2,0); and (3,2) holds a
			// lone t.
			grid.Write(new RectPoint(0, 0), new RectPoint(1, 0), "cat");
			grid.Write(new RectPoint(2, 0), new RectPoint(0, 1), "to");
			grid[new RectPoint(3, 2)] = "t";
		}

		[Fact]
		public void CheckForWordGivesTheCellsOfAWordStartingAtACell()
		{
			var cat = new[] {new RectPoint(0, 0), new RectPoint(1, 0), new RectPoint(2, 0)};
			var up = RectPoint.Directions[1];

			Assert.Equal(cat, GridAlgorithms.CheckForWord(grid, dictionary, new RectPoint(0, 0)));
			Assert.Equal(new[] {new RectPoint(2, 0), new RectPoint(2, 1)},
				GridAlgorithms.CheckForWord(grid, dictionary, new RectPoint(2, 0), (point, index) => point.Translate(up), 1));
			// A point outside the grid, or an empty cell, gives null. A filled cell that starts no
			// dictionary word gives an empty list, as "at" from (1,0) and the lone t show.
			Assert.Null(GridAlgorithms.CheckForWord(grid, dictionary, new RectPoint(9, 0)));
			Assert.Null(GridAlgorithms.CheckForWord(grid, dictionary, new RectPoint(0, 2)));
			Assert.Empty(GridAlgorithms.CheckForWord(grid, dictionary, new RectPoint(1, 0)));
			Assert.Empty(GridAlgorithms.CheckForWord(grid, dictionary, new RectPoint(3, 2)));
		}

		[Fact]
		public void ConnectedLinesRunThroughFilledCells()
		{
			// From (2,0) the diagonals meet only empty or off-grid cells, so only the row and the
			// column come back.
			var lines = GridAlgorithms.FindAllConnectedLines(grid, new[] {new RectPoint(2, 0)}).ToList();
			// The predicate accepts a step only onto a non-empty cell, so from (0,0) a single line
			// is found.
			var right = GridAlgorithms.GetConnectedLines(grid, new RectPoint(0, 0), (p, q) => grid[q] != string.Empty);

			Assert.Equal(2, lines.Count);
			Assert.Equal(new[] {new RectPoint(2, 0), new RectPoint(1, 0), new RectPoint(0, 0)}, lines[0]);
			Assert.Equal(new[] {new RectPoint(2, 1), new RectPoint(2, 0)}, lines[1]);
			Assert.Single(right);
			Assert.True(GridAlgorithms.AreAllLinesWords(grid, new[] {new RectPoint(2, 0)}, dictionary));

			// Adding s turns the row into "cats", which is not in the dictionary.
			grid[new RectPoint(3, 0)] = "s";
			Assert.False(GridAlgorithms.AreAllLinesWords(grid, new[] {new RectPoint(2, 0)}, dictionary));
		}
	}

	public class PointListTests
	{
		[Fact]
		public void PointsAreMatchedByEquals()
		{
			// Record equality compares X and Y, so freshly built points match the stored ones.
			var list = new[] {new RectPoint(1, 1), new RectPoint(2, 2), new RectPoint(1, 1), new RectPoint(3, 3)}.ToPointList();

			var found = list.Contains(new RectPoint(2, 2));
			var missing = list.Contains(new RectPoint(2, 1));

			Assert.True(found && !missing);
			Assert.Equal(0, list.IndexOf(new RectPoint(1, 1)));
			Assert.Equal(2, list.LastIndexOf(new RectPoint(1, 1)));
			// Remove drops only the first matching point.
			Assert.True(list.Remove(new RectPoint(1, 1)));
			Assert.Equal(new[] {new RectPoint(2, 2), new RectPoint(1, 1), new RectPoint(3, 3)}, list);
			Assert.False(list.Remove(new RectPoint(9, 9)));

			list.Add(new RectPoint(2, 2));
			list.RemoveAll(point => point.Equals(new RectPoint(2, 2)));
			Assert.Equal(new[] {new RectPoint(1, 1), new RectPoint(3, 3)}, list);

			// RemoveAllBut keeps only the points that match the predicate.
			list.RemoveAllBut(point => point.X == 3);
			Assert.Equal(new[] {new RectPoint(3, 3)}, list);
		}
	}
}
