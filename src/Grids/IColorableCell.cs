using UnityEngine;

namespace Gamelogic.Grids
{
	/// <summary>
	/// Most simple tile types have color data. This interface provides
	/// a generic way to access it.
	/// </summary>
	public interface IColorableCell:ICell
	{
		/// <summary>
		/// Color data stored on the cell, readable and writable.
		/// </summary>
		Color Color 
		{ 
			get;
			set;
		}		
	}
}
