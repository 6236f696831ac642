/// <summary>
/// The game's states and kinds, and the PlayerPrefs keys of the rate and share offers.
/// </summary>
public class GameEnums
{
	public static string Rateme = "Rateme";
	public static string Shareme = "Shareme";
}

public enum e_GAME_STATE
{
	GamePlay,
	Pause,
	Instruction,
	LevelComplete,
	LevelFail
}

public enum e_MENUSTATE
{
	None,
	Menu,
	Settings,
	Store,
	DailyBonus,
	Exit,
	DogSelection
}

public enum e_SCENE_STATE
{
	Menu,
	LevelSelection,
	Gameplay,
	Loading
}

public enum e_LEVELSTATE
{
	BoneCollections,
	BoneCollection_Bonus,
	HitTarget,
	Score,
	Ball_Throw_HitBalls,
	Ball_Throw_HitCountBall,
	Ball_Throw_DontMissBall,
	Trampoline_PrefectJumpCount,
	HurdleRun,
	RingsRun,
	Cat_Chase,
	WaterTile
}

/// <summary>
/// One per prop tag that DogCollisionHandler knows.
/// </summary>
public enum e_OBJECT_TYPE
{
	none,
	Books,
	Light,
	Computer,
	Chair,
	PlantPot,
	Speakers,
	Pot,
	Vessels,
	Cups,
	Plates,
	Bottles,
	Barrel,
	MailBox,
	Wheel,
	HayStack,
	Crate,
	Box,
	Dustbin,
	Flower,
	Cone,
	FruitBowl,
	Teapot,
	SoccerBall
}

public enum e_DOG_ANIMATION_TYPE
{
	Idle,
	Eat,
	Jump
}

/// <summary>
/// The tutorial a level starts with; each value is the first step's id in InstructionHandler.
/// </summary>
public enum e_INSTrigger
{
	FreeRoam = 1,
	BallThrow = 201,
	Trampoline = 301,
	WaterTile = 401,
	WaterTileWatcher = 411,
	BarrelRun = 701,
	PushBoxes = 801,
	PressButton = 901
}

public enum e_dogCatch_State
{
	Idle,
	Running,
	Catching
}

public enum e_dogCatch_Posi
{
	Center,
	Left,
	Right,
	Top
}

public enum ADS_STATE
{
	MENU_PAGE,
	LEVEL_COMPLETE
}
