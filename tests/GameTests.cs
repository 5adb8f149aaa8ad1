/*
 * xUnit tests that build levels through Levels, drive frames with Engine.Frame, and check what the
 * game left behind: GUI.drawn records, saved PlayerPrefs ints and component fields. Every test
 * begins with Load, whose first frame gives each component Start and Update before any check.
 * Click reads a rect from the last frame's record, so every lookup depends on the frame before it.
 * Engine, GUI and PlayerPrefs are static, so the tests cannot run in parallel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, like the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	/// <summary>Loads the level as the example builds it, with a saved balance, and runs its first frame.</summary>
	static void Load(int level, int coins)
	{
		// DeleteAll clears the cached dictionary and deletes the file, so no saves carry over from
		// an earlier test; SetInt then writes Coins because the key is now absent.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Coins", coins);
		Levels.Register();
		// LoadLevel removes every object left by an earlier test before building this level.
		Application.LoadLevel(level);
		Engine.Frame();
	}

	static bool Shows(string text) { return GUI.drawn.Any(d => d.text == text); }
	static Rect Drawn(string text) { return GUI.drawn.First(d => d.text == text).rect; }
	/// <summary>
	/// Find skips inactive objects, so Get throws a null reference for a hidden object.
	/// </summary>
	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>Clicks the middle of what the last frame drew with that text, then runs the frame that shows the result.</summary>
	static void Click(string text)
	{
		Rect r = Drawn(text);
		// For UPGRADE, drawn at (768, 540, 384, 108), the click lands at (960, 594), inside the
		// rect's half-open bounds.
		Engine.Frame((r.x + r.width / 2, r.y + r.height / 2));
		Engine.Frame();
	}

	[Fact]
	public void StoreAfterMissionDrawsSavedBalance()
	{
		Load(1, 1234);
		Assert.True(Shows("1234"));
	}

	[Fact]
	public void MenuOpensStoreAndDoneBringsMenuBack()
	{
		Load(0, 0);
		Assert.False(Shows("STORE"));
		Click("UPGRADE");
		Assert.True(Shows("STORE"));
		// MainMenu still exists but is inactive, and Find returns null for inactive objects.
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.True(Get<InAppManager>("InAppManager").coinsstorebutton);
		Click("DONE");
		Assert.False(Shows("STORE"));
		Assert.NotNull(GameObject.Find("MainMenu"));
		Assert.False(Get<InAppManager>("InAppManager").coinsstorebutton);
		Click("UPGRADE");
		Assert.True(Shows("STORE"));
	}

	[Fact]
	public void DoneAfterMissionShowsLoadingThenLoadsMap()
	{
		Load(1, 0);
		Assert.False(Get<GUIText>("LoadingText").enabled);
		// NewStore builds Progressbar, so a null result here means it starts inactive.
		Assert.Null(GameObject.Find("Progressbar"));
		Click("DONE");
		Assert.True(Get<GUIText>("LoadingText").enabled);
		Assert.True(GameObject.Find("Progressbar").transform.localPosition.x > 0);
		// The loop stops once level 2 is built and gives up after ten frames, so the assert below
		// catches a load that never happens.
		for(int i = 0; i < 10 && Application.loadedLevel != 2; i++)
			Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Barrier1"));
	}

	[Fact]
	public void PurchaseSavesBalanceForNextRun()
	{
		Load(1, 20000);
		// Drawn button text joins label and price with a tab; 20000 − 15000 leaves 5000.
		Click("BUY\t15000");
		Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins"));
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.True(Shows("5000"));
	}

	[Fact]
	public void BuyAndUpgradeEveryWeapon()
	{
		// 5000 + 15000 + 25000 + 40000 + 10000 + 20000 + 30000 = 145000, so the balance ends at 0.
		Load(1, 145000);
		Click("UPGRADE\t5000");
		Assert.True(Shows("COMPLETED"));
		Assert.True(Shows("0.8"));
		Assert.Equal(Color.green, Get<GUITexture>("wpn1Ind2").color);
		Click("BUY\t15000");
		Assert.False(Shows("BUY\t15000"));
		Assert.True(Shows("EQUIP"));
		Click("BUY\t25000");
		Click("BUY\t40000");
		Assert.True(Shows("UPGRADE\t10000"));
		Assert.True(Shows("UPGRADE\t20000"));
		Assert.NotEqual(Color.green, Get<GUITexture>("wpn4Ind2").color);
		Click("UPGRADE\t10000");
		Click("UPGRADE\t20000");
		Click("UPGRADE\t30000");
		Assert.Equal(4, GUI.drawn.Count(d => d.text == "COMPLETED"));
		Assert.True(Shows("2.5"));
		Assert.Equal(Color.green, Get<GUITexture>("wpn4Ind2").color);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void EquipMovesEquippedLabel()
	{
		Load(1, 15000);
		// With width 1920, EQUIPPED sits at x 192 and moves to 624 after EQUIP.
		Assert.Equal(Screen.width * .1f, Drawn("EQUIPPED").x);
		Click("BUY\t15000");
		Click("EQUIP");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedWeapon"));
		Assert.Equal(Screen.width * .325f, Drawn("EQUIPPED").x);
		Assert.Equal(Screen.width * .1f, Drawn("EQUIP").x);
	}

	[Fact]
	public void ShortOfCoinsOpensCoinsWindow()
	{
		Load(1, 4000);
		Click("UPGRADE\t5000");
		Assert.Equal(4000, PlayerPrefs.GetInt("Coins"));
		Assert.True(Shows("4000"));
		Assert.True(Get<InAppManager>("InAppManager").ShowWin1);
		Click("CLOSE");
		Assert.False(Shows("CLOSE"));
		Click("COINS");
		Assert.True(Shows("CLOSE"));
	}

	[Fact]
	public void HoldingDWipesSaves()
	{
		Load(1, 20000);
		Click("BUY\t15000");
		// D is held for this one frame only.
		Engine.Frame(null, KeyCode.D);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("AvailableWeapon2"));
	}

	[Fact]
	public void EnemyWalksTheWaypointsThenAttacksBarrier()
	{
		Load(2, 0);
		WayPointAI ai = Get<WayPointAI>("Enemy");
		BarrierHealth barrier = Get<BarrierHealth>("Barrier1");
		Assert.True(ai.Avatar.animation.IsPlaying("ground_to_stand_1-84"));
		Assert.True(ai.rigidbody.isKinematic);
		// Runs until the first hit and fails after 2000 frames; each waypoint change must advance
		// by one and leave the enemy within 1 unit of the waypoint it passed.
		for(int frame = 0; barrier.CurrHealth == 100; frame++)
		{
			Assert.True(frame < 2000);
			int before = ai.CurrwayPoint;
			Engine.Frame();
			if(ai.CurrwayPoint != before)
			{
				Assert.Equal(before + 1, ai.CurrwayPoint);
				Assert.True((ai.transform.position - ai.WayPoints[before].position).magnitude <= 1);
			}
		}
		Assert.Equal(10, ai.CurrwayPoint);
		Assert.Equal(90, barrier.CurrHealth);
		Assert.True(barrier.StartBlinking);
		Assert.True(ai.Avatar.animation.IsPlaying("standing_attack_1-30"));
		Assert.False(ai.rigidbody.isKinematic);
		for(int i = 0; i < 155; i++)
			Engine.Frame();
		Assert.Equal(80, barrier.CurrHealth);
	}

	[Fact]
	public void RemovingEnemyStopsBlinkingAndGoneBarrierTakesNoAttack()
	{
		Load(2, 0);
		// Skips the walk by jumping past the tenth waypoint.
		Get<WayPointAI>("Enemy").CurrwayPoint = 10;
		Engine.Frame();
		BarrierHealth barrier = Get<BarrierHealth>("Barrier1");
		Assert.True(barrier.StartBlinking);
		Object.Destroy(GameObject.Find("Enemy"));
		// Destroy only queues the enemy, which is removed at the end of this frame; the next
		// frame's Update then runs without it.
		Engine.Frame();
		Engine.Frame();
		Assert.False(barrier.StartBlinking);
		Assert.True(barrier.renderer.enabled);

		Load(2, 0);
		WayPointAI ai = Get<WayPointAI>("Enemy");
		Object.Destroy(GameObject.Find("Barrier1"));
		Engine.Frame();
		ai.CurrwayPoint = 10;
		Engine.Frame();
		Assert.False(ai.Avatar.animation.IsPlaying("standing_attack_1-30"));
	}
}
