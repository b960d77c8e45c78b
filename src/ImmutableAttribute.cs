using System;

namespace Gamelogic
{
	/// <summary>
	/// Marks a type whose instances never change after construction.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
	[Version(1, 0, 0)]
	public sealed class ImmutableAttribute : Attribute
	{
	}
}
