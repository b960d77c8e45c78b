using System;

namespace Gamelogic
{
	/// <summary>
	/// Marks the library version in which a type was introduced or last changed.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false)]
	public sealed class VersionAttribute : Attribute
	{
		public readonly int major;
		public readonly int minor;
		public readonly int patch;

		public VersionAttribute(int major, int minor, int patch)
		{
			this.major = major;
			this.minor = minor;
			this.patch = patch;
		}
	}
}
