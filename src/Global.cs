/*
 * Static fields hold the state that gameplay scripts share without holding references to each
 * other: scene objects, the local player's shot and score counters, opponent copies prefixed
 * OTHER_, mode flags, power-up state and rematch flags. Initializer fills the scene references in
 * its Awake, and MyCamera reads TARGET, BALL, POWER_SLIDER and IS_TIME_TRIAL. Because they are
 * static, the values outlive any one scene and nothing here resets them when a level reloads.
 */
using UnityEngine;
using AOT;

public class Global : MonoBehaviour {
	/// <summary>
	/// Must be set before Initializer.Awake runs, since that method calls SetCamera and HideLoading
	/// on it.
	/// </summary>
	public static GameManager GAME_MANAGER;
	public static Transform BALL;
	public static UISlider POWER_SLIDER;
	public static bool CAN_SWIPE;
	public static Transform TARGET;
	public static GameObject PARTICLE;
	public static int TOTAL_SHOTS;
	public static int BASKETS;
	public static int BASKET_POINTS;
	public static int SCORE_MULTIPLIER;
	public static int BONUS;
	public static int FLAWLESS_BASKETS;
	public static int CONTINUOUS_SHOTS;
	public static int CONTINUOUS_FLAWLESS_SHOTS;
	public static bool IS_2X_FLAMES_ON;
	public static bool IS_4X_FLAMES_ON;
	
	/// <summary>
	/// These two, IS_NETWORK and NETWORK_TIME are the only flags or counters with non-default
	/// starting values; the rest start at zero, false or null.
	/// </summary>
	public static int BALLS_REMAINING = 10;
	public static int TIME_REMAINING = 30;
	
	public static int OTHER_BASKETS;
	public static int OTHER_BASKET_POINTS;
	public static int OTHER_SCORE_MULTIPLIER;
	public static int OTHER_FLAWLESS_BASKETS;
	public static int OTHER_CONTINUOUS_SHOTS;
	public static int OTHER_CONTINUOUS_FLAWLESS_SHOTS;
	
	public static int POWER_MULTIPLIER;
	public static int OTHER_POWER_MULTIPLIER;
	public static bool IS_OTHER_2X_FLAMES_ON;
	public static bool IS_OTHER_4X_FLAMES_ON;
	
	public static bool IS_NETWORK = true;
	public static int NETWORK_TIME = 60;
	public static bool IS_TOURNAMENT;
	public static bool IS_SINGLE_BALL;
	public static bool IS_ARCADE;
	public static bool IS_TIME_TRIAL;
	public static bool PLAYER_DISCONNECTED;
	public static bool MY_PLAYER_DISCONNECTED;
	public static bool IS_TUTORIAL;
	public static bool CHECK_TUT_SCORE;
	public static bool IS_SWIPED;
	public static bool IS_POS1_SUCCESS;
	public static bool IS_POS2_SUCCESS;
	public static bool IS_GAME_PLAYING;
	
	public static UILabel BOARD_LABEL;
	public static UILabel BOARD_SPRITE;
	public static GameObject BOARD_POWERUP;
	
	/// <summary>
	/// Power-up names offered per game mode; time trial and arcade each add their own extra-item
	/// entry, while network play has only the multipliers.
	/// </summary>
	public static string[] POWERUPS_TIME_TRIAL = {"ExtraTime","2x","4x"};
	public static string[] POWERUPS_ARCADE = {"ExtraBall","2x","4x"};
	public static string[] POWERUPS_NETWORK = {"2x","4x"};
	
	public static string ACTIVE_POWERUP;
	public static float POWERUP_TIME;
	public static float OTHER_POWERUP_TIME;
	
	public static ParticleSystem[] NET_FLAMES;
	public static GameObject[] CarsArray;
	public static ParticleSystem BALL_FLAMES;
	public static Vector3 LOCK_POSITION;
	
	public static Texture MY_BALL_TEXTURE;
	public static Texture OTHER_BALL_TEXTURE;
	public static Texture MY_PLAYER_TEXTURE;
	public static Texture OTHER_PLAYER_TEXTURE;
	public static string MY_IMAGE_URL;
	
	public static string leaderboard = "YOUR_LEADERBOARD_ID";
	public static string GAME_MODE;
	
	public static bool IS_OTHER_NETWORK_RESTART;
	public static bool IS_OTHER_RESTART_ACCEPTED;
	public static bool IS_OTHER_RESTART_REJECTED;
	public static bool IS_NETWORK_RESTART_REQUESTED;
}
