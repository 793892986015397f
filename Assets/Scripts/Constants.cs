/*
 * Static values that outlive scene loads, such as the music position and whether a track was
 * picked, plus the PlayerPrefs key strings the scene scripts share.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
	public static CharacterType selectedCharater= CharacterType.White;
	 public static bool mainMenuAdDisplayed;
	 /// <summary>
	 /// Written just before a scene change and read in the next scene's Awake to resume the music.
	 /// </summary>
	 public static float backgroungMusicTime;
    public static bool isBackgroundMusicSelected = false;

	public static string PLAYER_PREF_BACKGROUND_MUSIC_NUMBER="background_music_number";
	public static string PLAYER_PREF_FRUIT_SELECTED_NUMBER="fruit_selected_number";
	public static string PLAYER_PREF_SHAPE_SELECTED_NUMBER="shape_selected_number";
	public static string PLAYER_PREF_STICK_SELECTED_NUMBER="stick_selected_number";
	public static string PLAYER_PREF_CHARACTER="character";
	public static string PLAYER_PREF_MAX_SCORE="max_score";
	public static string PLAYER_PREF_SOUND="sound";
	public static string PLAYER_PREF_MUSIC="music";
	public static string PLAYER_PREF_COINS="coins";
	public static int selectedLevel = 1;
}
