/*
 * Represents one node of a word trie: a letter, the Word ending there if any, children searched by
 * letter, and a count of words stored strictly below the node. AddChild and SetWord keep that
 * count right on every ancestor. SelectAt uses the counts to reach the word at a given position
 * without visiting every node.
 */
using System;
using System.Collections.Generic;
using Gamelogic.Extensions;

namespace Gamelogic.Words.Dictionaries
{
	[Version(1, 0, 0)]
	public class TrieDictionaryNode
	{
		public List<TrieDictionaryNode> children;

		public TrieDictionaryNode()
		{
			Word = null;
			Letter = null;

			NumDescendants = 0;
			children = new List<TrieDictionaryNode>();
		}

		public TrieDictionaryNode(string letter)
		{
			Letter = letter;

			NumDescendants = 0;
			children = new List<TrieDictionaryNode>();
		}

		public TrieDictionaryNode(string letter, Word word)
		{
			Word = word;

			children = new List<TrieDictionaryNode>();

			Letter = letter;
			NumDescendants = 0;
		}


		public TrieDictionaryNode Parent { get; private set; }

		public Word Word { get; private set; }
		public string Letter { get; private set; }
		public int NumDescendants { get; private set; }

		/// <summary>
		/// BinarySearch needs children sorted by Letter, so AddChild callers must pass the index
		/// that keeps that order.
		/// </summary>
		public int GetChild(string letter)
		{
			return children.BinarySearch(letter, t => t.Letter);
		}

		public void AddChild(int childIndex, TrieDictionaryNode childNode)
		{
			if(childNode == null) throw new ArgumentNullException("childNode");

			if(childNode.Letter == null)
			{
				throw new ArgumentException("Child node must have a letter", "childNode");
			}

			if(childNode.Parent != null)
			{
				throw new InvalidOperationException("Child node already has a parent");
			}

			children.Insert(childIndex, childNode);
			childNode.Parent = this;

			// A child with its own word and 3 words below it adds 4 to this node and to each
			// ancestor.
			int deltaNumDescendant = childNode.NumDescendants;

			if(childNode.Word != null)
			{
				deltaNumDescendant++;
			}

			if(deltaNumDescendant > 0)
			{
				NumDescendants = NumDescendants + deltaNumDescendant;

				for(var p = Parent; p != null; p = p.Parent)
				{
					p.NumDescendants += deltaNumDescendant;
				}
			}
		}

		public void SetWord(Word word)
		{
			if(Word != null && word != Word)
			{
				throw new InvalidOperationException("Word " + (string)word + " already seems to exist in the dictionary. Are there differentiating characters missing from the alphabet?");
			}

			// Setting null on a node without a word changes nothing, so no count changes either.
			if(Word == null && word != null)
			{
				Word = word;

				int deltaNumDescendant = 0;

				if(word == null)
				{
					deltaNumDescendant = -1;
				}
				else
				{
					deltaNumDescendant = 1;
				}

				// Only ancestors change, because a node's own word is not part of its own
				// NumDescendants.
				for(var p = Parent; p != null; p = p.Parent)
				{
					p.NumDescendants += deltaNumDescendant;
				}
			}
		}

		public Word GetWord()
		{
			return Word;
		}

		/// <summary>
		/// Children are visited in list order, each child's own word counted before the words under
		/// it. With child A (a word, 2 below) and child B (a word), index 2 skips A's word and
		/// recurses into A with index 1.
		/// </summary>
		public Word SelectAt(int index)
		{
			if(index >= NumDescendants)
			{
				throw new IndexOutOfRangeException("Index is higher than or equal to NumDescendants");
			}

			for(int i = 0; index >= 0 && i < children.Count; i++)
			{
				var child = children[i];

				if(child.Word != null)
				{
					index--;

					if(index < 0)
					{
						return child.Word;
					}
				}

				if(child.NumDescendants > index)
				{
					return child.SelectAt(index);
				}

				index -= child.NumDescendants;
			}

			return null;
		}
	}
}
