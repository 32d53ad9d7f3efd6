// Each job through the scripts as a scene joins them: GameObjects carrying the scripts, the frame
// loop, and SendMessage for triggers and clicks.
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this empties the objects and coroutines and
	/// zeroes Time.time before each one. PlayerPrefs, AdManager's counters and GameManager.Instance
	/// are static and carry over between tests, so each test saves the keys it reads and counts ads
	/// from a baseline.
	/// </summary>
	public GameTests()
	{
		Application.LoadLevel("Test");
		Time.time = 0;
	}

	static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

	static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(deltaTime);
	}

	/// <summary>
	/// The child is parented before its flag is set, so an inactive child is skipped by Find and by
	/// the frame loop.
	/// </summary>
	static GameObject Child(string name, GameObject parent, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	[Fact]
	public void Splash_LoadsMainMenuAfterThreeSeconds()
	{
		new GameObject("Splash").AddComponent<Splash>();
		// Six frames of 0.5 s bring Time.time to exactly 3.0 with the scene still Test; the switch
		// is expected on the seventh frame, at 3.5.
		Frames(6, 0.5f);
		Assert.Equal("Test", ActiveScene);
		Engine.Frame(0.5f);
		Assert.Equal("MainMenu", ActiveScene);
	}

	[Fact]
	public void AccelerometerInput_TiltsInsideTheRange_DriftsBackOutside_AndMovesVertically()
	{
		AccelerometerInput tilt = new GameObject("Car").AddComponent<AccelerometerInput>();
		tilt.isHorizontal = true;
		tilt.minX = -2;
		tilt.maxX = 2;
		tilt.speed = 10;
		Input.acceleration = new Vector3(0.5f, 0.2f, 0.3f);
		// With speed 10, a 0.1 s frame and an x tilt of 0.5, the car inside the range moves 0.5 ×
		// 10 × 0.1 = 0.5.
		Engine.Frame(0.1f);
		Assert.Equal(0.5f, tilt.transform.position.x, 4);
		tilt.transform.position = new Vector3(3, 0, 0);
		Engine.Frame(0.1f);
		// At 3, beyond maxX 2, the car drifts 0.05 back toward the range instead of following the
		// tilt; from -3 it drifts 0.05 the other way.
		Assert.Equal(2.95f, tilt.transform.position.x, 4);
		tilt.transform.position = new Vector3(-3, 0, 0);
		Engine.Frame(0.1f);
		Assert.Equal(-2.95f, tilt.transform.position.x, 4);
		tilt.transform.position = new Vector3(-2, 0, 0);
		Engine.Frame(0.1f);
		// At -2, exactly minX, it still drifts 0.05 instead of tilting by 0.5, so the bound itself
		// counts as outside.
		Assert.Equal(-1.95f, tilt.transform.position.x, 4);

		tilt.isHorizontal = false;
		tilt.isVertical = true;
		tilt.maxY = 1;
		tilt.transform.position = new Vector3(0, 0.5f, 0);
		Engine.Frame(0.1f);
		// A y tilt of 0.2 lifts y by 0.2 × 10 × 0.1 = 0.2, and a z tilt of 0.3 moves z by -0.3.
		Assert.Equal(0.7f, tilt.transform.position.y, 4);
		Assert.Equal(-0.3f, tilt.transform.position.z, 4);
		tilt.transform.position = new Vector3(0, 5, 0);
		Engine.Frame(0.1f);
		// Above maxY 1 an upward tilt leaves y at 5; the downward tilt that follows brings it 0.2
		// lower.
		Assert.Equal(5f, tilt.transform.position.y, 4);
		Input.acceleration = new Vector3(0, -0.2f, 0);
		Engine.Frame(0.1f);
		Assert.Equal(4.8f, tilt.transform.position.y, 4);
	}

	[Fact]
	public void ArrowEffect_PulsesScaleXTo098AndBack()
	{
		GameObject arrow = new GameObject("Arrow");
		arrow.AddComponent<ArrowEffect>();
		// Scale x reaches 0.98 by 0.3 s, is back at 1 by 0.5 s and reaches 0.98 again by 0.7 s.
		Frames(3);
		Assert.Equal(0.98f, arrow.transform.localScale.x, 3);
		Frames(2);
		Assert.Equal(1f, arrow.transform.localScale.x, 3);
		Frames(2);
		Assert.Equal(0.98f, arrow.transform.localScale.x, 3);
	}

	/// <summary>
	/// Builds Level&lt;n&gt; with a disabled BoxCollider, a child Frame and a grandchild
	/// Lock&lt;n&gt;, and returns the lock, so the test reaches the collider through parent.parent.
	/// </summary>
	static GameObject LevelLock(int level)
	{
		GameObject button = new GameObject("Level" + level);
		button.AddComponent<BoxCollider>().enabled = false;
		return Child("Lock" + level, Child("Frame", button));
	}

	[Fact]
	public void Level_Selection_Start_UnlocksSavedLevels_AndSlidesTheContainerIn()
	{
		// A saved false unlocks: level2 loses its lock and its collider is enabled, while level3,
		// saved true, keeps both.
		PlayerPrefsX.SetBool("level2", false);
		PlayerPrefsX.SetBool("level3", true);
		GameObject container = new GameObject("Container");
		container.transform.position = new Vector3(-10, 0, 0);
		GameObject unlocked = LevelLock(2), locked = LevelLock(3);
		new GameObject("Levels").AddComponent<Level_Selection>();
		Engine.Frame(0.1f);
		Assert.False(unlocked.activeSelf);
		Assert.True(unlocked.transform.parent.parent.GetComponent<BoxCollider>().enabled);
		Assert.True(locked.activeSelf);
		Assert.False(locked.transform.parent.parent.GetComponent<BoxCollider>().enabled);
		// Starting from -10, the container reaches 0 once 31 frames, 3.1 s, have passed.
		Frames(30);
		Assert.Equal(0f, container.transform.position.x, 3);
	}

	[Fact]
	public void Level_Selection_Select_Level_LoadsTheLevelOfTheButtonsTag()
	{
		Level_Selection levels = new GameObject("Levels").AddComponent<Level_Selection>();
		levels.Loading = new GameObject("Loading");
		levels.Loading.SetActive(false);
		// SendMessage hands Select_Level the button's tk2dUIItem, whose tag "4" gives the level;
		// the new scene is active as soon as the call returns.
		levels.gameObject.SendMessage("Select_Level", new GameObject("Button") { tag = "4" }.AddComponent<tk2dUIItem>());
		Assert.Equal(4, GameManager.Instance.selected_Level);
		Assert.True(levels.Loading.activeSelf);
		Assert.Equal("Level4", ActiveScene);
	}

	[Fact]
	public void Goto_MainMenu_ShowsAnAdOnlyWhileRemoveAdsIsTrue()
	{
		GameObject levels = new GameObject("Levels");
		levels.AddComponent<Level_Selection>();
		int shown = AdManager.interstitialsShown;
		PlayerPrefsX.SetBool("removeAds", true);
		// With removeAds true, one interstitial is counted. The load empties the object list, but
		// SendMessage doesn't check that list, so the second call still reaches the script and
		// covers the false case, where no ad is counted.
		levels.SendMessage("Goto_MainMenu");
		Assert.Equal(shown + 1, AdManager.interstitialsShown);
		Assert.Equal("MainMenu", ActiveScene);
		PlayerPrefsX.SetBool("removeAds", false);
		levels.SendMessage("Goto_MainMenu");
		Assert.Equal(shown + 1, AdManager.interstitialsShown);

		Application.LoadLevel("Store");
		new GameObject("Store").AddComponent<Store>().Goto_MainMenu();
		Assert.Equal("MainMenu", ActiveScene);
	}

	[Fact]
	public void Sound_On_Off_FlipsTheSavedFlag_AndStoreStartAppliesIt()
	{
		AudioSource music = new GameObject("BG_Sound").AddComponent<AudioSource>();
		SpriteRenderer button = new GameObject("Btn_Sound").AddComponent<SpriteRenderer>();
		music.Play();
		PlayerPrefsX.SetBool("sound", false);
		Store store = new GameObject("Store").AddComponent<Store>();
		// The first frame runs Store's Start, which, with sound saved false, must stop the playing
		// music and show the off sprite.
		Engine.Frame(0.1f);
		Assert.False(music.isPlaying);
		Assert.Equal("off", button.sprite.name);

		store.Sound_On_Off();
		Assert.True(PlayerPrefsX.GetBool("sound"));
		Assert.True(music.isPlaying);
		Assert.Equal("on", button.sprite.name);

		// Level_Selection flips the same saved flag back, so both scripts drive one sound setting,
		// music and button.
		new GameObject("Levels").AddComponent<Level_Selection>().Sound_On_Off();
		Assert.False(PlayerPrefsX.GetBool("sound"));
		Assert.False(music.isPlaying);
		Assert.Equal("off", button.sprite.name);
	}

	[Fact]
	public void Store_select_Gun_ShowsTheGun_LockedUntilItsWeaponIsSavedFalse()
	{
		SpriteRenderer gun = new GameObject("Gun").AddComponent<SpriteRenderer>();
		SpriteRenderer lockIcon = new GameObject("Lock").AddComponent<SpriteRenderer>();
		new GameObject("TXT").AddComponent<SpriteRenderer>();
		GameObject store = new GameObject("Store");
		store.AddComponent<Store>();
		PlayerPrefsX.SetBool("weapon4", false);
		PlayerPrefsX.SetBool("weapon5", true);
		// Gun 1 has no saved key and shows no lock. weapon4, saved false, also shows none, while
		// weapon5, saved true, shows the lock; each time the sprite's name is gun plus the tag.
		foreach ((string number, bool locked) in new[] { ("1", false), ("4", false), ("5", true) })
		{
			store.SendMessage("select_Gun", new GameObject("Button") { tag = number }.AddComponent<tk2dUIItem>());
			Assert.Equal("gun" + number, gun.sprite.name);
			Assert.Equal(locked, lockIcon.enabled);
		}
	}

	[Fact]
	public void Player_WalksUpToAVehicle_AndDrivesIt()
	{
		GamePlay gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
		gamePlay.Btn_Car_Enter = new GameObject("Btn_Car_Enter");
		gamePlay.DummyCar = new GameObject("DummyCar");
		gamePlay.Cars = new GameObject("Cars");
		gamePlay.Rcc_Camera = new GameObject("RCC_Camera");
		gamePlay.Player_Controls = new GameObject("Player_Controls");
		gamePlay.Car_Controls = new GameObject("Car_Controls");
		gamePlay.Car_Controls.SetActive(false);
		RCC_Camera carCamera = gamePlay.Rcc_Camera.AddComponent<RCC_Camera>();
		MapCanvasController map = new GameObject("Map").AddComponent<MapCanvasController>();
		GameObject harvesterDummy = Child("Harvester_Dummy", gamePlay.DummyCar);
		GameObject tractorDummy = Child("Tractor", gamePlay.DummyCar);
		GameObject harvester = Child("Harvester", gamePlay.Cars, false);
		Child("Tractor", gamePlay.Cars, false);
		Player player = new GameObject("Player").AddComponent<Player>();
		Engine.Frame(0.1f);

		// Both parents list the harvester first and the tractor second, matching selected_Car 0
		// and 1.
		player.gameObject.SendMessage("OnTriggerEnter", tractorDummy.AddComponent<BoxCollider>());
		Assert.Equal(1, GameManager.Instance.selected_Car);
		Assert.True(gamePlay.Btn_Car_Enter.activeSelf);
		player.gameObject.SendMessage("OnTriggerExit", tractorDummy.GetComponent<BoxCollider>());
		Assert.False(gamePlay.Btn_Car_Enter.activeSelf);
		player.gameObject.SendMessage("OnTriggerEnter", harvesterDummy.AddComponent<BoxCollider>());
		Assert.Equal(0, GameManager.Instance.selected_Car);
		Assert.True(gamePlay.Btn_Car_Enter.activeSelf);

		// Entering swaps the harvester's dummy for the inactive real car. It also hides the
		// button, points the camera and minimap at the car, and switches controls as
		// Set_Car_Controls does.
		player.EnterInCar();
		Assert.False(harvesterDummy.activeSelf);
		Assert.True(harvester.activeSelf);
		Assert.False(gamePlay.Btn_Car_Enter.activeSelf);
		Assert.Same(harvester.transform, carCamera.playerCar);
		Assert.Same(harvester.transform, map.playerTransform);
		Assert.False(gamePlay.Player_Controls.activeSelf);
		Assert.True(gamePlay.Car_Controls.activeSelf);
	}

	[Fact]
	public void Player_health_FallsToFailure_AndItsTriggersReachGamePlay()
	{
		GamePlay gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
		gamePlay.Level_Faild = new GameObject("Level_Faild");
		gamePlay.Level_Faild.SetActive(false);
		Image bar = new GameObject("HealthBar").AddComponent<Image>();
		Player_health player = new GameObject("Player").AddComponent<Player_health>();
		player.health = 10;
		Engine.Frame(0.1f);
		// With health 10, the bar reads 0.5 after one Health_Update and a frame, then 0 after a
		// second; Level_Faild and gamestop turn on only at 0.
		player.Health_Update();
		Engine.Frame(0.1f);
		Assert.Equal(0.5f, bar.fillAmount);
		Assert.False(gamePlay.Level_Faild.activeSelf || gamePlay.gamestop);
		player.Health_Update();
		Engine.Frame(0.1f);
		Assert.Equal(0f, bar.fillAmount);
		Assert.True(gamePlay.Level_Faild.activeSelf && gamePlay.gamestop);

		// The inactive Enemy is shown and the start hidden by the Start_Point trigger, even after
		// the failure.
		GameObject enemy = Child("Enemy", new GameObject("Enemies"), false);
		GameObject start = new GameObject("Start") { tag = "Start_Point" };
		player.gameObject.SendMessage("OnTriggerEnter", start.AddComponent<BoxCollider>());
		Assert.True(enemy.activeSelf);
		Assert.False(start.activeSelf);
		player.gameObject.SendMessage("OnTriggerEnter", new GameObject("End") { tag = "Final_Point" }.AddComponent<BoxCollider>());
		Assert.True(gamePlay.Final_Point);
	}

	[Fact]
	public void Task2_CountsAPieceOnce_OnlyForTheTractor()
	{
		Task2_Controler task = new GameObject("Task").AddComponent<Task2_Controler>();
		GameObject piece = new GameObject("Piece");
		piece.AddComponent<Task2>();
		MeshRenderer shown = piece.AddComponent<MeshRenderer>();
		shown.enabled = false;
		BoxCollider trigger = piece.AddComponent<BoxCollider>();
		piece.SendMessage("OnTriggerEnter", new GameObject("Harvester") { tag = "Harvester" }.AddComponent<BoxCollider>());
		Assert.False(shown.enabled);
		Assert.Equal(0, task.Counter);
		piece.SendMessage("OnTriggerEnter", new GameObject("Tractor") { tag = "Tractor" }.AddComponent<BoxCollider>());
		Assert.True(shown.enabled);
		// In a scene, the disabled trigger is what stops a second count; SendMessage here delivers
		// regardless, so the test checks the flag.
		Assert.False(trigger.enabled);
		Assert.Equal(1, task.Counter);
	}

	[Fact]
	public void IAPManager_NoAds_FailsUnpaid_AndAPaidPurchaseRemovesTheAds()
	{
		Application.LoadLevel("MainMenu");
		main_menu_script menu = new GameObject("MainMenu") { tag = "mainmenu" }.AddComponent<main_menu_script>();
		menu.Btn_NoAds = new GameObject("Btn_NoAds");
		menu.Purchase_Failed = new GameObject("Purchase_Failed");
		menu.Purchase_Failed.SetActive(false);
		IAPManager iap = new GameObject("IAPManager").AddComponent<IAPManager>();
		Engine.Frame(0.1f);
		PlayerPrefsX.SetBool("removeAds", true);
		// removeAds true shows the banner, since CheckForBanner passes the flag straight to
		// AdManager.Banner.
		menu.CheckForBanner();
		Assert.True(AdManager.bannerShown);

		// The stub store declines every purchase, so the failure panel shows and the flag stays
		// true.
		iap.BuyNoAd();
		Assert.True(menu.Purchase_Failed.activeSelf);
		Assert.True(PlayerPrefsX.GetBool("removeAds"));

		Product paid = new Product { definition = new ProductDefinition { id = "buynoads" } };
		// Calling ProcessPurchase directly with a buynoads product clears the flag, hides the
		// banner and hides the no-ads button.
		iap.ProcessPurchase(new PurchaseEventArgs(paid));
		Assert.False(PlayerPrefsX.GetBool("removeAds"));
		Assert.False(AdManager.bannerShown);
		Assert.False(menu.Btn_NoAds.activeSelf);
	}
}
