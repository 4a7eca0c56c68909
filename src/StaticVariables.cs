/*
 * Holds level, gun, score, sound and theme values in static fields that every script shares; none
 * is set here, so each starts at 0, false or null.
 */
using UnityEngine;
public static class StaticVariables
{

	
	public static float _suspectLevels;
	
	public static int _levelNumber;
	
	public static int _levelNumber1;

	public static bool forMobile;
	public static float _sliderValue;
	public static int _selectedGunNumber;
	public static string _unlockedGuns;
	public static int _unlockedLevels;

	public static int _scoreVal;

	public static int _unlockedLevels1;
		public static bool soundOff;
	public static string ThemeName;
	public static string levelFailDetails;

}
