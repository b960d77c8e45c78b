namespace Gamelogic.Words
{
	/// <summary>
	/// Specifies the type of alphabet to use.
	/// </summary>
	[Version(1,0,0)]
	public enum AlphabetType 
	{
		
		/// <summary>
		/// The default English alphabet. Most normal uppercase variations will be recognized.
		/// </summary>
		DefaultEnglish,
		
		/// <summary>
		/// English alphabet in which Q and U are merged into a single letter.
		/// </summary>
		MergedQUEnglish,
		
		/// <summary>
		/// Supports a custom alphabet defined by IWordAlphabet.
		/// </summary>
		Custom
	}
}
