/*
 * Holds game-wide state in static fields, so the values persist across scenes and other scripts,
 * such as the level, skybox and car-target handlers, read them directly.
 */
using UnityEngine;

public class StaticClass : MonoBehaviour
{
    public static int characterIndex;
    public static float timeleftsec;
    public static float timeleftmins;

    //HUD values
    public static int levelIndex = 1;
    public static bool levelWin = false;
    public static bool paused = false;
    public static float playerHealth = 100;
    public static int gemCount = 0;
    public static float playerStamina = 1;
    public static float sensitivity = 0.5f;

    public static int targetEnemies;
    public static int targetPeople;

    /// <summary>
    /// Compared with targetcars to decide the car-destruction win; the win handler resets it to 0.
    /// </summary>
    public static int carsdestroyed = 0;
    public static int targetcars;

    public static float music;

    public static bool leaveCar = false;
    public static bool enterCar = false;

    public static bool stopTrafficCar = false;
}
