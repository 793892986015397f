/// <summary>
/// Names the kinds of character the game knows; White is its one member.
/// </summary>
public enum CharacterType
{
    White
}
