using System;

namespace Gamelogic
{
	/// <summary>
	/// A generic generator function. Used in cases, e.g. for grid fill, where we need a 
	/// repetitive source, but need to change the values when a method is called.
	/// </summary>
	[Version(1, 2, 0)]
	public interface IGenerator
	{
		/// <summary>
		/// Each call may return a different value.
		/// </summary>
		object Next();
	}
	
	[Version(1, 2, 0)]
	public interface IGenerator<out T> : IGenerator
	{
		/// <summary>
		/// Typed version of Next; T is covariant, so a generator of a derived type can be used as a
		/// generator of a base type.
		/// </summary>
		new T Next();
	}
}
