// The host's scenes and prefabs: what Unity's editor would hold for this game, made in code. Art
// is blank. Only what the scripts look up by name, tag, child index or array index is built by
// hand; every other inspector reference is a blank placeholder named after its field.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene and prefab in code. Register only records the builders; each one creates
/// objects when Engine loads its scene or builds the assets.
/// </summary>
static class Scenes
{
	/// <summary>
	/// Each name is registered with the same BuildLevel, and they match the scene names that
	/// NetworkManager.OnJoinedRoom loads.
	/// </summary>
	public static readonly string[] Levels = { "Garage", "Citypark", "StreetAlley" };

	public static void Register()
	{
		// "Room" is the menu scene that Host.Start loads first.
		Engine.AddScene("Room", BuildRoom);
		foreach (string level in Levels)
			Engine.AddScene(level, BuildLevel);
		// The player prefab becomes the resource "BasketballPlayer", the name
		// NetworkManager.WaitForOpponent passes to PhotonNetwork.Instantiate.
		Engine.Build(delegate { Engine.AddResource("BasketballPlayer", Engine.MakeAsset(BasketballPlayer())); });
	}

	// ---- helpers ----

	static GameObject Child(Transform parent, string name, params Type[] components)
	{
		// With a null parent the object stays at the scene's root.
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent;
		return go;
	}

	static GameObject Panel(Transform parent, string name)
	{
		GameObject go = Child(parent, name, typeof(UIPanel));
		// Every panel starts inactive for the scripts to open; LoadingObject is the one turned on
		// right after it is made.
		go.SetActive(false);
		return go;
	}

	static UILabel Label(Transform parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static object Make(Type type, string name, Transform parent)
	{
		if (type == typeof(GameObject))
			return Child(parent, name);
		if (type == typeof(Transform))
			return Child(parent, name).transform;
		if (typeof(Component).IsAssignableFrom(type))
			return Child(parent, name).AddComponent(type);
		// Textures and materials are assets, not components, so they get no object in the
		// hierarchy.
		if (type == typeof(Texture) || type == typeof(Material))
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	/// <summary>The named references of a script, each a placeholder under parent.</summary>
	static void Place(Component script, Transform parent, params string[] fields)
	{
		foreach (string field in fields)
		{
			// Names must match a public instance field exactly, including spellings such as
			// "refelectionsSlider", because a name with no field gives a null FieldInfo.
			FieldInfo f = script.GetType().GetField(field);
			f.SetValue(script, Make(f.FieldType, field, parent));
		}
	}

	/// <summary>Every public reference still empty: a placeholder under the script's own object.</summary>
	static void Fill(Component script)
	{
		// Runs after the hand-built wiring, so it only replaces references that are still null.
		// Value-typed fields never read as null, and types Make cannot build stay empty.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue(script) == null)
			{
				object value = Make(f.FieldType, f.Name, script.transform);
				if (value != null)
					f.SetValue(script, value);
			}
	}

	/// <summary>
	/// Names run from 1: prefix "Particles" with count 4 gives Particles1 to Particles4; an empty
	/// prefix gives children named "1", "2" and so on.
	/// </summary>
	static GameObject[] Children(Transform parent, string prefix, int count, params Type[] components)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
			list[i] = Child(parent, prefix + (i + 1), components);
		return list;
	}

	static void Slider(GameManager gm, UISlider slider, string message)
	{
		// Points the NGUI slider's message at the GameManager's object, so a change of value goes
		// to the named method there.
		slider.eventReceiver = gm.gameObject;
		slider.functionName = message;
	}

	// ---- the menu scene ----

	static void BuildRoom()
	{
		// Tagged so that scripts looking for the main camera by tag find it.
		Child(null, "Main Camera", typeof(Camera)).tag = "MainCamera";
		MainInitializer init = Child(null, "MainInitializer").AddComponent<MainInitializer>();
		// The main parent and the environment are held as assets, as prefab references would be,
		// not placed in the scene.
		init.mainParent = Engine.MakeAsset(MainParent());
		init.Environment = Engine.MakeAsset(new GameObject("Environment"));
	}

	static GameObject MainParent()
	{
		GameObject root = new GameObject("MainParent");
		GameManager gm = root.AddComponent<GameManager>();
		root.AddComponent<FacebookManager>();
		NetworkManager nm = root.AddComponent<NetworkManager>();
		// The SoundManager gets its placeholders at once; gm and nm are filled at the end, after
		// their hand wiring.
		Fill(root.AddComponent<SoundManager>());
		Transform ui = Child(root.transform, "UI Root").transform;

		Transform header = Panel(ui, "panelHeader").transform;
		gm.panelHeader = header.gameObject;
		// panelHeader is assigned before Place, so these placeholders go under the header panel.
		Place(gm, header, "xpPoints", "backgroundHeaderSprite");
		gm.panelHome = Panel(ui, "panelHome");
		Place(gm, gm.panelHome.transform, "MenuButtons", "leaderBoardParent", "rateUsParent", "sidePanel", "sideButton");

		gm.panelPause = Panel(ui, "panelPause");
		// Make builds no arrays, so this one-label array is built by hand.
		gm.gameModeLabel = new UILabel[] { Label(gm.panelPause.transform, "gameModeLabel", "") };

		Transform setting = (gm.panelSetting = Panel(ui, "panelSetting")).transform;
		Place(gm, setting, "soundSlider", "musicSlider", "qualitySlider", "vibrationsParent", "refelectionsSlider", "reflectionsSprite", "yesNoParent");
		// Runs after the line above has made vibrationsParent, which these two go under.
		Place(gm, gm.vibrationsParent.transform, "vibrationsSlider", "vibrationsSprite");
		// The sliders must already be placed, because Slider reads them from gm.
		Slider(gm, gm.soundSlider, "OnSoundChange");
		Slider(gm, gm.musicSlider, "OnMusicChange");
		Slider(gm, gm.qualitySlider, "OnQualityChange");
		Slider(gm, gm.vibrationsSlider, "OnVibrationChange");
		Slider(gm, gm.refelectionsSlider, "OnReflectionChange");

		Transform single = (gm.panelSinglePlayer = Panel(ui, "panelSinglePlayer")).transform;
		AnimationEventListner boxes = single.gameObject.AddComponent<AnimationEventListner>();
		// Array order matters: index 0 Arcade, 1 TimeTrial, 2 SingleBall, 3 Tournament, with one
		// particle system each on the next line.
		boxes.ObjectAnimations = new GameObject[] { Child(single, "Arcade"), Child(single, "TimeTrial"), Child(single, "SingleBall"), Child(single, "Tournament") };
		boxes.ParticlesSinglePlayer = Children(single, "Particles", 4, typeof(ParticleSystem));

		gm.panelTouch = Panel(ui, "panelTouch");
		gm.panelTouch.AddComponent<TouchInput>().bestSwipe = 20f;

		Transform trophies = (gm.panelInGameAchievements = Panel(ui, "panelInGameAchievements")).transform;
		// achievementGrid sits inside a scroll view with a SpringPanel, not directly on the panel.
		Transform scroll = Child(trophies, "ScrollView", typeof(SpringPanel)).transform;
		Place(gm, scroll, "achievementGrid");
		Place(gm, trophies, "titleAchievement", "titleAchievementHL", "playButton");
		// Held as an asset's transform, the way a prefab reference is.
		gm.achievmentPrefab = Engine.MakeAsset(InGameAchievementPrefab()).transform;

		Transform popUp = (gm.panelAchievementPopUp = Panel(ui, "panelAchievementPopUp")).transform;
		// Disabled so the tween does not play on its own at start.
		popUp.gameObject.AddComponent<TweenScale>().enabled = false;
		UIButtonTween popUpTween = popUp.gameObject.AddComponent<UIButtonTween>();
		// With these NGUI settings the button tween enables the pop-up before playing and disables
		// it once the reverse play ends.
		popUpTween.ifDisabledOnPlay = EnableCondition.EnableThenPlay;
		popUpTween.disableWhenFinished = DisableCondition.DisableAfterReverse;
		Place(gm, popUp, "achvSprite", "achvTitle");

		Transform inGame = (gm.panelInGame = Panel(ui, "panelInGame")).transform;
		Place(gm, inGame, "inGameParent");
		// The HUD widgets go under inGameParent, and the mode-specific ones go one level further
		// down.
		Transform hud = gm.inGameParent.transform;
		Place(gm, hud, "powerSlider", "pointsSlider", "arcadeParent", "timeTrialParent", "playerName", "score", "powerUpAchieved", "playerPoints", "networkParent", "inGameFBProfilePic");
		Place(gm, gm.arcadeParent.transform, "ballsRemaining");
		Place(gm, gm.timeTrialParent.transform, "timeRemaining");
		Place(gm, gm.networkParent.transform, "networkPlayerName", "networkTime", "networkPointsSlider", "networkPlayerScore", "networkPlayerPowerUpAchieved", "networkPlayerPoints");

		Transform career = (gm.panelTournament = Panel(ui, "panelTournament")).transform;
		Place(gm, career, "tournamentStartParent", "tournamentCheckpointParent", "newCheckPoint", "tournamentTitle", "tournamentLevel", "tournamentTarget", "tournamentScore", "tournamentPopUp", "TournamentStart");
		Place(gm, gm.tournamentPopUp.transform, "tournamentPopUpLabel");
		// Three star sprites, named Star1 to Star3.
		gm.starsParent = new Transform[3];
		for (int i = 0; i < 3; i++)
			gm.starsParent[i] = Child(career, "Star" + (i + 1), typeof(UISprite)).transform;

		BuildStore(gm, ui);

		Transform gameOver = (gm.panelGameOver = Panel(ui, "panelGameOver")).transform;
		Place(gm, gameOver, "offlineInfoParent", "gmScore", "gmNetworkParent", "gmRestartButton");
		Place(gm, gm.offlineInfoParent.transform, "gmStats", "gmHighScore", "newHighScore");
		gm.gmGameModeLabel = new UILabel[] { Label(gm.offlineInfoParent.transform, "gmGameModeLabel", "") };
		Place(gm, gm.gmNetworkParent.transform, "gmOpponentScore", "gmResult", "gmXP");

		Transform trophy = (gm.panelTrophy = Panel(ui, "panelTrophy")).transform;
		trophy.gameObject.AddComponent<UIButtonTween>();
		Place(gm, trophy, "gmTrophies", "trophyTitle", "trophyDesc", "trophyReward");
		// gmTrophies gets five children named "1" to "5"; the array is not kept, so they are
		// reached as children.
		Children(gm.gmTrophies, "", 5);

		Transform tutorial = (gm.panelTutorial = Panel(ui, "panelTutorial")).transform;
		Place(gm, tutorial, "tutorialParent", "tutorialPopUp", "thumbTween", "messagePopUp", "messageTitle");
		// Kept still until a script enables the tween.
		gm.thumbTween.gameObject.AddComponent<TweenPosition>().enabled = false;
		Label(gm.tutorialPopUp.transform, "tutorialQuestion", "Do you want to play the training?");
		Place(gm, gm.messagePopUp.transform, "messagePopUpLabel");
		Place(gm, gm.messageTitle.transform, "messageTitleLabel");

		gm.panelShowActivity = Panel(ui, "panelShowActivity");
		Place(gm, gm.panelShowActivity.transform, "activityCancelParent", "showActivityLabel");
		gm.panelErrorMessage = Panel(ui, "panelErrorMessage");
		Place(gm, gm.panelErrorMessage.transform, "errorMessageLabel", "errorYesNoParent", "errorOkParent");
		gm.panelInApp = Panel(ui, "panelInApp");
		Transform packs = Child(gm.panelInApp.transform, "Grid", typeof(UIGrid)).transform;
		Place(gm, packs, "fbXPInfo", "label10000XP", "label25000XP", "label50000XP", "label100000XP");
		Label(gm.fbXPInfo.transform, "fbOffer", "Log in with Facebook for 1,000 XP");
		gm.LoadingObject = Panel(ui, "LoadingObject");
		// The only panel shown from the start, with a "Loading..." label.
		gm.LoadingObject.SetActive(true);
		Label(gm.LoadingObject.transform, "loadingLabel", "Loading...");

		nm.waitPanelGameObject = Panel(ui, "waitPanelGameObject");
		Place(nm, nm.waitPanelGameObject.transform, "waitLabel", "restartCancelButton");
		nm.roomSelectionGameObject = Panel(ui, "roomSelectionGameObject");
		Place(nm, nm.roomSelectionGameObject.transform, "playerName");
		// Paired by index with prices; RoomRow doubles each price for the win, so GaragePro reads
		// "Win 400 XP" and "Lose 200 XP".
		string[] rooms = { "Garage", "GaragePro", "Citypark", "ParkPro", "StreetAlley", "StreetAlleyPro" };
		int[] prices = { 100, 200, 300, 400, 500, 1000 };
		for (int i = 0; i < rooms.Length; i++)
			RoomRow(nm.roomSelectionGameObject.transform, rooms[i], prices[i]);
		nm.okCancelParent = Panel(ui, "okCancelParent");
		Label(nm.okCancelParent.transform, "okCancelLabel", "Leave the match? You lose the room's XP.");
		nm.requestParent = Panel(ui, "requestParent");
		Label(nm.requestParent.transform, "requestLabel", "Your opponent wants a rematch");

		HUDFPS fps = Child(root.transform, "HUDFPS").AddComponent<HUDFPS>();
		fps.mguiText = fps.gameObject.AddComponent<GUIText>();

		// Filled last so all hand wiring above is kept. Both scripts sit on the root, so their
		// remaining placeholders go under MainParent.
		foreach (Component script in new Component[] { gm, nm })
			Fill(script);
		return root;
	}

	static void RoomRow(Transform parent, string type, int price)
	{
		// The row and its button are named after the room type, "Room" and "Join" plus the type,
		// so Host commands can find them by name once the selection panel is active.
		RoomList row = Child(parent, "Room" + type).AddComponent<RoomList>();
		row.roomType = type;
		row.loosePrice = price;
		row.winPrice = price * 2;
		row.roomConnectButton = Child(row.transform, "Join" + type).AddComponent<UIButton>();
		Place(row, row.transform, "roomSprite", "roomNoOfPlayers");
		row.roomNameLabel = Label(row.transform, "roomNameLabel", type);
		row.roomWinPrice = Label(row.transform, "roomWinPrice", "Win " + price * 2 + " XP");
		row.roomLoosePrice = Label(row.transform, "roomLoosePrice", "Lose " + price + " XP");
	}

	static GameObject InGameAchievementPrefab()
	{
		// The achievement row prefab, with a disabled scale tween; Fill gives it placeholders for
		// its other references.
		InGameAchievement row = new GameObject("InGameAchievement").AddComponent<InGameAchievement>();
		row.gameObject.AddComponent<TweenScale>().enabled = false;
		Fill(row);
		return row.gameObject;
	}

	/// <summary>
	/// 45 entries, nine for each of the five mission sets, each "name|description". Set 2, medal 1
	/// reads index (2-1)*9+1-1 = 9, "Streak".
	/// </summary>
	static readonly string[] TrophyTexts =
	{
		"First Basket|Score a basket", "Perfect|Score a perfect basket, touching nothing", "Bonus|Score a basket through a power-up",
		"One Ball Hero|Score in One Ball Hero", "9 Lives|Score in 9 Lives", "Career|Score in Career",
		"Rush|Score in 60 Seconds Rush", "Multiplayer|Score 2 baskets in a multiplayer match", "Training|Complete the training",
		"Streak|Score 5 baskets in a row", "Perfectionist|Score 5 perfect baskets in a game", "Sharpshooter|Score 8 baskets in a game",
		"Perfect Streak|Score 3 perfect baskets in a row", "Rush Bonus|Score 2 power-up baskets in 60 Seconds Rush", "Lives Bonus|Score 3 power-up baskets in 9 Lives",
		"Hard Hero|Play One Ball Hero on hard", "Hard Lives|Play 9 Lives on hard", "Hard Rush|Play 60 Seconds Rush on hard",
		"Hero 100|Score 100 points in One Ball Hero", "Lives 500|Score 500 points in 9 Lives", "Rush 100|Score 100 points in 60 Seconds Rush",
		"Career 7|Reach Career level 7", "Hard Career 4|Reach Career level 4 on hard", "Winner|Win a multiplayer match",
		"Hard Hero 100|Score 100 points in One Ball Hero on hard", "Hard Lives 500|Score 500 points in 9 Lives on hard", "Hard Rush 100|Score 100 points in 60 Seconds Rush on hard",
		"New Ball|Unlock a ball in the store", "New Player|Unlock a player in the store", "Garage Pro|Win a match in the Garage Pro room",
		"Park Winner|Win a match in the Citypark room", "New Stadium|Unlock the stadium in the store", "Career 16|Reach Career level 16",
		"Hard Career 13|Reach Career level 13 on hard", "Lives 1500|Score 1500 points in 9 Lives", "Street Player|Play a match in the StreetAlley room",
		"Street Winner|Win a match in the StreetAlley room", "Park Pro|Win a match in the Park Pro room", "Street Pro|Win a match in the StreetAlley Pro room",
		"Career 31|Reach Career level 31", "Hero 2000|Score 2000 points in One Ball Hero", "Rush 1000|Score 1000 points in 60 Seconds Rush",
		"Hard Career 25|Reach Career level 25 on hard", "Hard Lives 5000|Score 5000 points in 9 Lives on hard", "Collector|Win the New Ball, New Player and New Stadium missions"
	};

	static void BuildStore(GameManager gm, Transform ui)
	{
		Transform store = (gm.panelStore = Panel(ui, "panelStore")).transform;
		Place(gm, store, "storeGameMode", "achievementsParent", "storeParent", "StoreAnimation");

		Transform wall = gm.achievementsParent.transform;
		Place(gm, wall, "achievementsCount", "achievementLeftButton", "achievementRightButton", "achievementLock");
		Place(gm, gm.achievementLock.transform, "achievementLockLabel");
		// The achievement lock starts hidden.
		gm.achievementLock.SetActive(false);
		GameObject popup = Child(wall, "MissionPopup");
		// One tagged pop-up with three labels is shared by all 45 trophies.
		popup.tag = "MissionPopup";
		UILabel[] popupLabels = { Label(popup.transform, "TrophyNameLabel", ""), Label(popup.transform, "DescriptionLabel", ""), Label(popup.transform, "RewardLabel", "") };
		gm.achievements = new GameObject[5];
		for (int set = 1; set <= 5; set++)
		{
			// Five sets, Set1 to Set5, stored at achievements[0] to [4] and all hidden at start.
			GameObject setObject = gm.achievements[set - 1] = Child(wall, "Set" + set, typeof(AchievementSet));
			setObject.SetActive(false);
			for (int idx = 1; idx <= 9; idx++)
			{
				string[] text = TrophyTexts[(set - 1) * 9 + idx - 1].Split('|');
				Trophy t = Child(setObject.transform, "Medal" + idx, typeof(Collider)).AddComponent<Trophy>();
				// Each medal is tagged "Trophy" and has its own collider.
				t.tag = "Trophy";
				// A 3 by 3 grid facing the store camera: Medal1 top left, Medal5 in the middle.
				t.transform.localPosition = new Vector3(((idx - 1) % 3 - 1) * 3f, (1 - (idx - 1) / 3) * 3f, 10f);
				// The centres are 3 apart, so 2.8-wide boxes leave a 0.2 gap. Medal6 (idx 6) sits
				// at ((5%3-1)*3, (1-5/3)*3, 10) = (3, 0, 10).
				t.GetComponent<Collider>().size = new Vector3(2.8f, 2.8f, 2f);
				t.achievementSet = set;
				t.idx = idx;
				t.trophyName = text[0];
				t.description = text[1];
				// The reward grows with the set: set 3 gives "+300 XP".
				t.reward = "+" + set * 100 + " XP";
				// The ball model turns by (0, 2, 0) through its Rotator.
				Child(t.transform, "Ball", typeof(Renderer), typeof(Rotator)).GetComponent<Rotator>().rotation = new Vector3(0, 2, 0);
				GameObject shine = Child(t.transform, "Shine", typeof(UISprite));
				shine.GetComponent<UISprite>().spriteName = "shine";
				shine.SetActive(false);
				// Each medal has a lock sprite of its own, while the lock panel and pop-up labels
				// below are shared.
				t.LockSprite = Child(t.transform, "Lock", typeof(UISprite));
				t.LockSprite.GetComponent<UISprite>().spriteName = "lock";
				t.AchievementLock = gm.achievementLock;
				t.Popup = popup;
				t.TrophyNameLabel = popupLabels[0];
				t.DescriptionLabel = popupLabels[1];
				t.RewardLabel = popupLabels[2];
			}
		}

		Transform shop = gm.storeParent.transform;
		Place(gm, shop, "playerParent", "ballParent", "environmentParent", "playStore", "difficultyParent", "ballSelectLabel", "playerSelectLabel",
			"environmentButtonLeft", "environmentButtonRight", "BallSelectionButton", "ballTextureButtonLeft", "ballTextureButtonRight",
			"playerTextureButtonLeft", "playerTextureButtonRight", "storeLock");
		Place(gm, gm.storeLock.transform, "storeLockValue");
		gm.playerParent.SetActive(false);
		gm.ballParent.SetActive(false);
		gm.environmentParent.SetActive(false);
		// Order matters: index 0 is Easy and 1 is Hard.
		gm.DifficultyButtons = new GameObject[] { Child(gm.difficultyParent.transform, "Easy", typeof(UISprite)), Child(gm.difficultyParent.transform, "Hard", typeof(UISprite)) };
		gm.SelectionSprites = Children(gm.environmentParent.transform, "Selection", 3);
		EnvironmentAnimation panels = gm.environmentParent.AddComponent<EnvironmentAnimation>();
		// This order is Citypark, Garage, StreetAlley, not the order of Levels, so index 2, the
		// one with the locked sprite, is StreetAlley.
		panels.ObjectAnimations = new GameObject[] { Child(gm.environmentParent.transform, "Citypark"), Child(gm.environmentParent.transform, "Garage"), Child(gm.environmentParent.transform, "StreetAlley") };
		panels.ParticlesSinglePlayer = Children(gm.environmentParent.transform, "Particles", 3, typeof(ParticleSystem));
		panels.LockedSprite = Child(panels.ObjectAnimations[2].transform, "LockedSprite", typeof(UISprite));
		panels.LockedSprite.GetComponent<UISprite>().spriteName = "lock";
		// Fifteen ball textures named "Basketball Texture A" to "Basketball Texture O" (i = 14
		// gives 'O').
		gm.ballTextures = new Texture[15];
		for (int i = 0; i < gm.ballTextures.Length; i++)
			gm.ballTextures[i] = new Texture { name = "Basketball Texture " + (char)('A' + i) };
		gm.playerTextures = new Texture[] { new Texture { name = "Yellow" }, new Texture { name = "Red" } };
		gm.storePlayer = Engine.MakeAsset(new GameObject("StorePlayer", typeof(Renderer))).transform;

		// The store camera looks along +z from the origin, at the missions wall.
		StoreCamera camera = Child(gm.transform, "StoreCamera", typeof(Camera)).AddComponent<StoreCamera>();
		camera.ballParent = gm.ballParent;
		camera.playerParent = gm.playerParent;
		camera.environmentParent = gm.environmentParent;
		camera.achievementParent = gm.achievementsParent;
		camera.playButton = gm.playStore;
		// Camera stops as transforms under the GameManager: ball on the left, player in the
		// middle, environment on the right, all at z 4, and the missions view at (1, 4.85, 5).
		Place(camera, gm.transform, "ball", "player", "environment", "achievement", "defaultPosition");
		camera.ball.position = new Vector3(-3f, 3f, 4f);
		camera.player.position = new Vector3(0f, 3f, 4f);
		camera.environment.position = new Vector3(3f, 3f, 4f);
		camera.achievement.position = new Vector3(1f, 4.85f, 5f);
		camera.defaultPosition.position = Vector3.zero;
		Place(camera, store, "buttonsParent", "backButton", "shutter");
		// Two buttons, and a hidden Highlight whose two children are renamed so both are called
		// "Background".
		Children(camera.buttonsParent.transform, "Button", 2);
		GameObject highlight = Child(camera.buttonsParent.transform, "Highlight");
		Children(highlight.transform, "Background", 2);
		foreach (Transform background in highlight.transform)
			background.name = "Background";
		highlight.SetActive(false);
		camera.shutter.gameObject.AddComponent<TweenScale>().enabled = false;

		TrophySelector selector = Child(store, "TrophySelector").AddComponent<TrophySelector>();
		selector.achievementParent = gm.achievementsParent;
		GameObject details = Child(store, "trophyDetails");
		details.AddComponent<TweenPosition>().enabled = false;
		selector.trophyParent = details.AddComponent<UIButtonTween>();
		Place(selector, details.transform, "trophyName", "trophyDescription", "trophyReward", "trophyShareButton");
		Label(selector.trophyShareButton.transform, "shareLabel", "Share");
		ScrollPanel scrollPanel = Child(wall, "ScrollPanel").AddComponent<ScrollPanel>();
		scrollPanel.storeCamera = camera.gameObject;
		scrollPanel.achievement = selector;
		// The selector and the camera share this one ScrollPanel object.
		selector.scrollPanel = camera.scrollPanel = scrollPanel.gameObject;
		// A second "backButton", for the missions wall, apart from the camera's one under the
		// store panel.
		Place(selector, wall, "backButton");
	}

	// ---- the levels ----

	static void BuildLevel()
	{
		GameObject cameraObject = Child(null, "Main Camera", typeof(Camera));
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<MyCamera>();
		// The camera sits at (0, 7, 22), 16.58 units along z short of the hoop at z 38.58.
		cameraObject.transform.position = new Vector3(0f, 7f, 22f);
		GameObject hoop = Child(null, "Hoop", typeof(Target));
		hoop.transform.position = new Vector3(0f, 9.24f, 38.58f);
		Collider net = Child(hoop.transform, "Net", typeof(Collider)).GetComponent<Collider>();
		net.tag = "Net";
		// As a trigger, Host's "contact Net" sends the ball OnTriggerEnter; the untagged-trigger
		// Backboard and Floor get OnCollisionEnter.
		net.isTrigger = true;
		Child(hoop.transform, "Backboard", typeof(Collider)).tag = "Board";
		Child(null, "Floor", typeof(Collider)).tag = "Floor";
		Child(null, "Crowd", typeof(LookAtPlayer)).GetComponent<LookAtPlayer>().Target = hoop.transform;
		Children(Child(null, "NetFlames").transform, "Flame", 2, typeof(ParticleSystem));
		// The two cars, Car1 and Car2, each carry an Animation and the tag "car".
		foreach (GameObject car in Children(null, "Car", 2, typeof(Animation)))
			car.tag = "car";

		Transform board = Child(null, "Board", typeof(UIPanel)).transform;
		Initializer init = Child(null, "Initializer").AddComponent<Initializer>();
		init.boardLabel = Child(board, "boardLabel", typeof(UILabel), typeof(BoardLabel)).GetComponent<UILabel>();
		init.boardSprite = Child(board, "boardSprite", typeof(UILabel), typeof(BoardSprite)).GetComponent<UILabel>();
		init.boardPowerUp = Child(board, "boardPowerUp", typeof(Collider), typeof(BoardPowerUp));
		// The power-up is a trigger tagged "PowerUp" but starts inactive, to be shown by the
		// level's scripts.
		init.boardPowerUp.tag = "PowerUp";
		init.boardPowerUp.GetComponent<Collider>().isTrigger = true;
		init.boardPowerUp.SetActive(false);
		init.BallFlameParticle = Engine.MakeAsset(new GameObject("BallFlameParticle", typeof(ParticleSystem)));

		SpawnPool pool = Child(null, "BallPool").AddComponent<SpawnPool>();
		pool.poolName = "Ball";
		// The pool named "Ball" spawns copies of the ball asset.
		pool.prefabList.Add(Engine.MakeAsset(Ball()).transform);
		Child(null, "TestInitilizer").AddComponent<TestInitilizer>();
	}

	static GameObject Ball()
	{
		// Host.Contact picks among these by their BallScript owner, a non-kinematic rigidbody and
		// the latest releaseTime.
		GameObject ball = new GameObject("Ball", typeof(Rigidbody), typeof(Collider), typeof(BallScript));
		Child(ball.transform, "Flames", typeof(ParticleSystem));
		Child(ball.transform, "Mesh", typeof(Renderer));
		return ball;
	}

	static GameObject BasketballPlayer()
	{
		// The PhotonView is what lets Photon instantiate this prefab across the network.
		GameObject player = new GameObject("BasketballPlayer", typeof(PhotonView), typeof(Animation), typeof(Rigidbody), typeof(NetworkPlayer));
		BasketballPlayer script = player.AddComponent<BasketballPlayer>();
		script.initialBallTransform = Child(player.transform, "Hand").transform;
		// The ball's starting point, 6 up and 0.5 forward in the player's local space.
		script.initialBallTransform.localPosition = new Vector3(0f, 6f, 0.5f);
		Child(player.transform, "Body", typeof(Renderer));
		Child(player.transform, "BallShadow", typeof(Follow));
		return player;
	}
}
