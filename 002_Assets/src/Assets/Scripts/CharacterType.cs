public enum CharacterType
{
    White
}
