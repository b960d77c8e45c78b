/*
 * Receives clicked letters from letter buttons and exposes a name.
 */
namespace Gamelogic.Words.Examples
{
	public interface ILetterButtonListener
	{
		void OnClick(string letter);
		string name
		{
			get;			
		}
	}
}
