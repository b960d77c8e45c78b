/*
 * Places words and letters on grids and reads words back from them. Word placement tries a random
 * position and direction, or crosses a letter already placed. CheckForSpace approves the path and
 * FillWord writes it, and both share a map from letter to placed points so later words can cross
 * earlier ones. Words are found either by walking out from one cell against a prefix dictionary,
 * or by collecting every line of connected cells through given points and testing each line
 * against the dictionary. Direction stepping is passed in as a function, with wrappers that derive
 * it from a uniform or even grid's neighbor directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

namespace Gamelogic.Words.Grids
{
	[Version(1, 0, 0)]
	public static class GridAlgorithms
	{
		#region Private Methods
		private static TPoint NextPointInLineUniform<TPoint>(TPoint currentPoint, int directionIndex,
			IList<TPoint> directions) where TPoint : IVectorPoint<TPoint>
		{
			return NextPointInLineUniform(currentPoint, directionIndex, true, directions);
		}

		/// <summary>
		/// Steps one cell along the indexed direction, or against it when forwards is false by
		/// translating by the negated vector.
		/// </summary>
		private static TPoint NextPointInLineUniform<TPoint>(TPoint currentPoint, int directionIndex, bool forwards,
			IList<TPoint> directions) where TPoint : IVectorPoint<TPoint>
		{
			if (forwards)
			{
				return currentPoint.Translate(directions[directionIndex]);
			}

			return currentPoint.Translate(directions[directionIndex].Negate());
		}

		/// <summary>
		/// Writes the word's letters from center along the direction and relies on CheckForSpace
		/// having approved the path. Only letters after the first are recorded in addedLetters, so
		/// later words can cross this one at those letters. A point is recorded again when a later
		/// word shares it.
		/// </summary>
		private static void FillWord<TPoint>(IGrid<string, TPoint> grid, TPoint center, string[] splitWord,
			Dictionary<string, List<TPoint>> addedLetters,
			Func<TPoint, int, bool, TPoint> directionFunction, int directionIndex) where TPoint : IGridPoint<TPoint>
		{
			if (splitWord.Length > 0 && grid.Contains(center))
			{
				grid[center] = splitWord[0];

				TPoint currentPoint = center;

				for (int i = 1; i < splitWord.Length; i++)
				{
					currentPoint = directionFunction(currentPoint, directionIndex, true);
					grid[currentPoint] = splitWord[i];

					List<TPoint> letterLocations;

					if (!addedLetters.TryGetValue(splitWord[i], out letterLocations))
					{
						letterLocations = new List<TPoint>();
						addedLetters.Add(splitWord[i], letterLocations);
					}

					letterLocations.Add(currentPoint);
				}
			}
		}

		/// <summary>
		/// Returns true only if every cell from center along the direction lies in the grid and is
		/// either free or already holds the same letter, so overlapping words must agree where they
		/// cross. An empty word or a center outside the grid gives false.
		/// </summary>
		private static bool CheckForSpace<TPoint>(IGrid<string, TPoint> grid, TPoint center, string[] splitWord,
			Func<TPoint, int, bool, TPoint> walk,
			int direction) where TPoint : IGridPoint<TPoint>
		{
			if (splitWord.Length > 0 && grid.Contains(center))
			{
				if (string.IsNullOrEmpty(grid[center]) || grid[center] == splitWord[0])
				{
					TPoint currentPoint = center;

					for (int i = 1; i < splitWord.Length; i++)
					{
						currentPoint = walk(currentPoint, direction, true);

						if (!grid.Contains(currentPoint))
						{
							return false;
						}

						var filledLetter = grid[currentPoint];

						if (filledLetter != null && filledLetter != splitWord[i])
						{
							return false;
						}
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a new word with its letters in reverse order, so a line can be matched when read
		/// either way.
		/// </summary>
		private static Word Reverse(Word s)
		{
			var charArray = s.ToArray();
			Array.Reverse(charArray);
			return new Word(charArray);
		}

		#endregion

		#region Uniform

		/// <summary>
		/// Uses the grid's neighbor directions as the direction set, so direction indices range
		/// over their count.
		/// </summary>
		public static List<Word> FillGridWithWords<TPoint>(
			AbstractUniformGrid<string, TPoint> grid,
			IWordAlphabet alphabet,
			IEnumerable<Word> words,
			IRandom random) where TPoint : IGridPoint<TPoint>, IVectorPoint<TPoint>
		{
			return FillGridWithWords(grid, alphabet, words,
				(point, ind, forward) => NextPointInLineUniform(point, ind, forward, grid.NeighborDirections.ToList()),
				grid.NeighborDirections.Count(), random);
		}

		#endregion

		/// <summary>
		/// Places each word in turn with up to 50 attempts per word, modifying the grid in place.
		/// Returns the words that fit, in input order; a word that finds no place within its
		/// attempts is left out.
		/// </summary>
		public static List<Word> FillGridWithWords<TPoint>(
			IGrid<string, TPoint> grid,
			IWordAlphabet alphabet,
			IEnumerable<Word> words,
			Func<TPoint, int, bool, TPoint> directionFunction,
			int numDirections,
			IRandom random) where TPoint : IGridPoint<TPoint>
		{
			var addedLetters = new Dictionary<string, List<TPoint>>();

			var addedWords = new List<Word>();

			foreach (var word in words)
			{
				var splitWord = word.ToArray();

				int tries = 50;

				while (tries > 0)
				{
					tries--;

					// Once some letters are recorded, about half the attempts try to cross an
					// existing letter rather than start at a random cell.
					if (addedLetters.Count > 0 && random.NextDouble() < 0.5)
					{
						int splitLetter = random.Next(splitWord.Length);
						string letter = splitWord[splitLetter];

						List<TPoint> possibleLetters;

						if (addedLetters.TryGetValue(letter, out possibleLetters))
						{
							TPoint intersectionPoint = possibleLetters[random.Next(possibleLetters.Count)];
							int direction = random.Next(numDirections);

							TPoint firstPoint = intersectionPoint;

							// Walks back from the shared cell by the letter's index to find where
							// the word must start. For example, crossing CAT at index 2 moves two
							// steps against the direction, so T lands on the shared cell.
							for (int i = 0; i < splitLetter; i++)
							{
								firstPoint = directionFunction(firstPoint, direction, false);
							}

							if (CheckForSpace(grid, firstPoint, splitWord, directionFunction, direction))
							{
								FillWord(grid, firstPoint, splitWord, addedLetters, directionFunction, direction);
								addedWords.Add(word);
								break;
							}
						}
					}
					else
					{
						// Random start cell and direction; CheckForSpace rejects paths that leave
						// the grid or clash with placed letters.
						TPoint point = grid.RandomItem(random);
						int direction = random.Next(numDirections);

						if (CheckForSpace(grid, point, splitWord, directionFunction, direction))
						{
							FillWord(grid, point, splitWord, addedLetters, directionFunction, direction);
							addedWords.Add(word);
							break;
						}
					}
				}
			}
			return addedWords;
		}

		#region Uniform

		/// <summary>
		/// Draws each letter uniformly from the alphabet's letters.
		/// </summary>
		public static void FillGridWithLetters<TPoint>(
			IGrid<string, TPoint> grid,
			IWordAlphabet alphabet,
			bool leaveExisting,
			IRandom random) where TPoint : IGridPoint<TPoint>
		{
			FillGridWithLetters(grid, () => alphabet.Letters.RandomItem(random), leaveExisting);
		}

		#endregion

		/// <summary>
		/// Assigns a letter from letterFunc to every cell. With leaveExisting, only null or empty
		/// cells are filled, so placed words survive.
		/// </summary>
		public static void FillGridWithLetters<TPoint>(
			IGrid<string, TPoint> grid,
			Func<string> letterFunc,
			bool leaveExisting) where TPoint : IGridPoint<TPoint>
		{
			foreach (var point in grid)
			{
				if (!leaveExisting || string.IsNullOrEmpty(grid[point]))
				{
					var letter = letterFunc();
					UnityEngine.Debug.Log("letters Are : " + letter);
					grid[point] = letter;
				}
			}
		}

		/// <summary>
		/// Uses the grid's neighbor directions and steps only forwards.
		/// </summary>
		public static List<TPoint> CheckForWord<TPoint>(
			AbstractUniformGrid<string, TPoint> grid,
			IWordDictionary dictionary,
			TPoint center) where TPoint : IGridPoint<TPoint>, IVectorPoint<TPoint>
		{
			return CheckForWord(grid, dictionary, center,
				(point, ind) => NextPointInLineUniform(point, ind, grid.NeighborDirections.ToList()),
				grid.NeighborDirections.Count());
		}

		/// <summary>
		/// Searches outward from center in each direction for a run of letters that forms a
		/// dictionary word. Returns null when center is outside the grid or empty, and an empty
		/// list when nothing is found. Otherwise it returns the points of the first word hit,
		/// starting at center.
		/// </summary>
		public static List<TPoint> CheckForWord<TPoint>(
			IGrid<string, TPoint> grid,
			IWordDictionary dictionary,
			TPoint center,
			Func<TPoint, int, TPoint> directionFunction,
			int numDirections)
			where TPoint : IGridPoint<TPoint>
		{
			if (!grid.Contains(center))
			{
				return null;
			}

			if (string.IsNullOrEmpty(grid[center]))
			{
				return null;
			}

			// If the center letter begins no word, every direction is skipped.
			if (dictionary.WordWithPrefixExists(new Word(grid[center])))
			{
				var addedWord = new List<TPoint>();

				for (int i = 0; i < numDirections; i++)
				{
					var searchWord = new Word(grid[center]);
					TPoint currentPoint = directionFunction(center, i);

					// The same list is cleared for each direction and returned directly on a hit.
					addedWord.Clear();

					addedWord.Add(center);

					// Each step appends the next cell's letter. The search in this direction stops
					// at the grid edge, at an empty cell, or when no dictionary word has the
					// prefix built so far. Lookup happens only after a letter is appended, so a
					// word found has at least two letters.
					while (grid.Contains(currentPoint) && !string.IsNullOrEmpty(grid[currentPoint]))
					{
						searchWord += new Word(grid[currentPoint]);

						addedWord.Add(currentPoint);

						if (!dictionary.WordWithPrefixExists(searchWord))
						{
							break;
						}

						if (dictionary.Lookup(searchWord) != null)
						{
							return addedWord;
						}

						currentPoint = directionFunction(currentPoint, i);
					}
				}
			}

			return new List<TPoint>();
		}

		#region GetConnectedLineMethods

		/// <summary>
		/// Steps along the directions of GetNeighborDirections(0), negating them to go backwards,
		/// and tries as many indices as GetPrincipleNeighborDirections returns.
		/// </summary>
		public static IEnumerable<IEnumerable<TPoint>> GetConnectedLines
			<TCell, TPoint, TBasePoint>
			(
				IEvenGrid<TCell, TPoint, TBasePoint> grid,
				TPoint point,
				Func<TPoint, TPoint, bool> isNeighborsConnected)
			where TPoint : ISplicedVectorPoint<TPoint, TBasePoint> where TBasePoint : IVectorPoint<TBasePoint>
		{
			return GetConnectedLines(
				grid,
				point,
				isNeighborsConnected,
				(p, i, forward) => p.MoveBy(forward
					? grid.GetNeighborDirections(0).ToList()[i]
					: grid.GetNeighborDirections(0).ToList()[i].Negate()),
				grid.GetPrincipleNeighborDirections().Count());
		}

		/// <summary>
		/// For each direction, finds the run of cells through point for which
		/// isNeighborsConnected(point, cell) holds, and keeps runs with more than one cell. The
		/// predicate compares each cell with the starting point, not with its neighbour.
		/// </summary>
		public static IEnumerable<IEnumerable<TPoint>> GetConnectedLines<TCell, TPoint>(
			IGrid<TCell, TPoint> grid,
			TPoint point,
			Func<TPoint, TPoint, bool> isNeighborsConnected,
			Func<TPoint, int, bool, TPoint> getNextPoint,
			int directionCount) where TPoint : IGridPoint<TPoint>
		{
			var lines = new List<IEnumerable<TPoint>>();

			for (int dirInd = 0; dirInd < directionCount; dirInd++)
			{
				var connectedPoints = new PointList<TPoint>();

				var currentPoint = point;

				// Walks forward to the first cell that is outside the grid or unconnected, steps
				// back one to the last connected cell, then collects backwards. For a row A B C
				// followed by an empty cell, starting at B, the walk stops at the empty cell,
				// steps back to C and collects C, B, A. Lines are therefore stored against the
				// direction of travel.
				while (grid.Contains(currentPoint) && isNeighborsConnected(point, currentPoint))
				{
					currentPoint = getNextPoint(currentPoint, dirInd, true);
				}

				currentPoint = getNextPoint(currentPoint, dirInd, false);

				while (grid.Contains(currentPoint) && isNeighborsConnected(point, currentPoint))
				{
					connectedPoints.Add(currentPoint);
					currentPoint = getNextPoint(currentPoint, dirInd, false);
				}

				if (connectedPoints.Count > 1)
				{
					lines.Add(connectedPoints);
				}
			}

			return lines;
		}

		#endregion GetConnectedLineMethods

		#region CheckForWord

		/// <summary>
		/// Reads each connected line through the given points as a lowercased word. A line passes
		/// if the dictionary search finds a match forwards or reversed, which covers lines
		/// collected against their reading direction. With no lines, the result is true.
		/// </summary>
		public static bool AreAllLinesWords<TPoint, TBasePoint>(IEvenGrid<string, TPoint, TBasePoint> grid,
			IEnumerable<TPoint> pointsToCheck, IWordDictionary dictionary)
			where TPoint : ISplicedVectorPoint<TPoint, TBasePoint> where TBasePoint : IVectorPoint<TBasePoint>
		{
			var connectedLines = FindAllConnectedLines(grid, pointsToCheck);

			var lineWords = connectedLines.Select(l => new Word(l.Select(p => grid[p].ToLower())));

			return lineWords.All(word => dictionary.Search(word).Any() || dictionary.Search(Reverse(word)).Any());
		}

		public static IEnumerable<IEnumerable<TPoint>> FindAllConnectedLines<TPoint, TBasePoint>(
			IEvenGrid<string, TPoint, TBasePoint> grid,
			IEnumerable<TPoint> pointsToCheck)
			where TPoint : ISplicedVectorPoint<TPoint, TBasePoint> where TBasePoint : IVectorPoint<TBasePoint>
		{
			var addedLines = new List<IEnumerable<TPoint>>();

			foreach (var point in pointsToCheck)
			{
				// Cells count as connected when both differ from string.Empty. A line passing
				// through several of the given points is added once per point.
				var allLines = GetConnectedLines(grid, point,
					(p, q) => grid[p] != string.Empty && grid[q] != string.Empty);

				var validLines = allLines.Where(l => l.Count() > 1);
				addedLines.AddRange(validLines);
			}

			return addedLines;
		}

		#endregion CheckForWords
	}
}
