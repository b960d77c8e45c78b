namespace Gamelogic.Grids
{
	/// <summary>
	/// A cell of a grid.
	/// </summary>
	public interface ICell
	{
	}
}
