namespace Gamelogic.Grids 
{
	public interface ITileGrid<TPoint> : IGridBuilderBase
	{
		/// <summary>
		/// Presents the map with the given presenter (implementing IAssetPresenter and
		/// IAssetCreator interfaces). This is quicker than using GridConverter because 
		/// it does not examine the current state of the map, but directly uses the data. 
		/// </summary>
		void __UpdatePresentation(bool forceUpdate);
	}
}
