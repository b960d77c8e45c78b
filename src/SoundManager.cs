using UnityEngine;

/// <summary>
/// Word categories the player can choose from.
/// </summary>
public enum Category
{
    Animal,
    Movies,
    Brands,
    Countries,
    Capitals,
    Vocabulary,
    QuickPlay
}
/// <summary>
/// Direction in which a word lies on the grid; None means no direction.
/// </summary>
public enum Side
{
    None,
    Horizontally,
    Vertically,
    Diagnally
}
/// <summary>
/// Sounds that can be requested through SoundManager.PlaySounds.
/// </summary>
public enum SoundType
{
    Button,
    Swipe,
    Won,
    WordMatch
}
