namespace Gamelogic.Grids
{
	/// <summary>
	/// The base of objects that build grids.
	/// </summary>
	public interface IGridBuilderBase
	{
	}
}
