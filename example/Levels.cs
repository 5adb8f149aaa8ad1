using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The levels the game's scripts expect, built in code with the objects and Inspector values that
/// the scripts look up or use.
/// </summary>
public static class Levels {
	
	public static void Register()
	{
		Application.levels = new (string, Action)[] { ("MainMenu", MainMenu), ("Store", Store), ("SniperMap1", SniperMap1) };
	}
	
	/// <summary>Level 0: the main menu, with the store hidden until the menu opens it.</summary>
	static void MainMenu()
	{
		MenuSystem menu = new GameObject("MenuSysem").AddComponent<MenuSystem>();
		new GameObject("InAppManager").AddComponent<InAppManager>();
		menu.MainMenuObject = new GameObject("MainMenu");
		menu.Store = NewStore();
		menu.Store.MainMenuObject = menu.MainMenuObject;
	}
	
	/// <summary>Level 1: the store after a mission.</summary>
	static void Store()
	{
		new GameObject("InAppManager").AddComponent<InAppManager>();
		new GameObject("LoadingText").AddComponent<GUIText>();
		NewStore();
	}
	
	static UpgradeWeapon NewStore()
	{
		GameObject store = new GameObject("Store");
		store.AddComponent<AudioSource>();
		UpgradeWeapon upgrade = store.AddComponent<UpgradeWeapon>();
		upgrade.UpgradeTex = new GameObject("UpgradeTex");
		upgrade.Progressbar = new GameObject("Progressbar");
		upgrade.Text = new GUIText[] { new GameObject("StoreText").AddComponent<GUIText>() };
		upgrade.ButtonClick = new AudioClip { name = "ButtonClick" };
		// The eight indicators get an object each, named as the field.
		foreach(FieldInfo field in typeof(UpgradeWeapon).GetFields())
		{
			if(field.FieldType == typeof(GUITexture))
			{
				field.SetValue(upgrade, new GameObject(field.Name).AddComponent<GUITexture>());
			}
			
			else if(field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(upgrade, new GUIStyle());
			}
		}
		return upgrade;
	}
	
	/// <summary>Level 2: ten waypoints on a zigzag route, the barrier past the last, and the enemy.</summary>
	static void SniperMap1()
	{
		for(int i = 1; i <= 10; i++)
		{
			GameObject waypoint = new GameObject("Waypoint" + i);
			waypoint.tag = "waypoint";
			waypoint.transform.position = new Vector3(2 * i, 0, i % 2);
			waypoint.AddComponent<Collider>();
		}
		
		GameObject barrier = new GameObject("Barrier1");
		barrier.transform.position = new Vector3(22, 0, 0);
		barrier.AddComponent<Renderer>();
		barrier.AddComponent<BarrierHealth>();
		
		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Collider>();
		WayPointAI ai = enemy.AddComponent<WayPointAI>();
		ai.Avatar = new GameObject("Avatar");
		ai.Avatar.AddComponent<Animation>();
	}
}
