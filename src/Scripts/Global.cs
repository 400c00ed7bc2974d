using UnityEngine;

/// <summary>
/// Static settings that outlive scene loads.
/// </summary>
public class Global  {
    //пер-либ отвечающих за состояние меню и уровни
	private const int NumberOfLevels = 25; // количество уровней
	
	//пер-либ отвечающих за регулировку звука и мелодии
	public static float SoundVolume, MusicVolume;
	// графические настройки
	
	public static int Quality; // качество графики
	
	public static bool FullScreen; // полноэкранный ли режим
	
	public static bool Stereo3D; // по умолчанию выкл.
    public static string name;
   public static  int level;
    public static int LevelComplited;
   public static int NoL = NumberOfLevels;
   public static bool Zastavka = true;
   /// <summary>
   /// Sized for 25 levels. The menu replaces it with the player's array before loading a level.
   /// </summary>
   public static int[] MasLevels = new int[NoL];
}
