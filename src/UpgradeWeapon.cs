/*
 * Runs a coin store for four weapons and keeps all progress in PlayerPrefs. Each frame, Update
 * reads the saved selected and unlocked weapon. UnlockWeaponSystem and UpgradeWeaponLevel then
 * turn the saved keys into the unlock, equip and upgrade flags, stat values and indicator colours
 * that OnGUI draws. OnGUI handles the buy, upgrade, equip and done buttons: a purchase deducts
 * TotalCoins and writes keys, and the next Update turns those keys into state. In scene 0 the
 * store waits for Initiate to be set and DONE returns to the main menu; in any other scene the
 * store opens at once and DONE loads SniperMap1 through ShowLoading.
 */
using UnityEngine;
using System.Collections;

public class UpgradeWeapon : MonoBehaviour {
	
	/// <summary>
	/// When true, OnGUI draws the store and activates UpgradeTex; when false, OnGUI deactivates
	/// UpgradeTex. Start sets it by scene, and the DONE button and ShowLoading clear it.
	/// </summary>
	public bool Initiate;
	
	public int Coins;
	/// <summary>
	/// Balance spent by purchases. Start adds the saved "Coins" value to it, and each purchase
	/// writes the new balance back under "Coins".
	/// </summary>
	public int TotalCoins;
	
	int Weapon_2Price = 15000;
	int Weapon_3Price = 25000;
	int Weapon_4Price = 40000;
	
	public GameObject UpgradeTex;
	
	/// <summary>
	/// UpgradeWeaponLevel sets these to 1 or 2 from the saved WeaponNLevel keys; a value of 2 shows
	/// COMPLETED under that weapon.
	/// </summary>
	int Weapon1Level;
	int Weapon2Level;
	int Weapon3Level;
	int Weapon4Level;
	
	/// <summary>
	/// Where true, OnGUI offers an EQUIP button. UnlockWeaponSystem clears the flag of the selected
	/// weapon and sets the other three.
	/// </summary>
	bool Equip1;
	bool Equip2;
	bool Equip3;
	bool Equip4;
	
	/// <summary>
	/// Set from the persistent AvailableWeaponN keys. While false, OnGUI offers BUY; once true, it
	/// offers UPGRADE and EQUIP instead.
	/// </summary>
	bool UnlockWpn2;
	bool UnlockWpn3;
	bool UnlockWpn4;
	
	/// <summary>
	/// Mirror whether the saved WeaponNLevel key reads 1; true hides that weapon's UPGRADE button.
	/// </summary>
	bool UpgradeWpn1;
	bool UpgradeWpn2;
	bool UpgradeWpn3;
	bool UpgradeWpn4;
	
	/// <summary>
	/// Assigned inside OnGUI just before the button that shows them, so each stays 0 until its
	/// branch first runs.
	/// </summary>
	int Upgradeweapon_1Price;
	int Upgradeweapon_2Price;
	int Upgradeweapon_3Price;
	int Upgradeweapon_4Price;
	
	/// <summary>
	/// Copies of the SelectedWeapon and UnlockedWeapon keys, refreshed at the start of every
	/// Update.
	/// </summary>
	int selectedweapon;
	int unlockedweapon;
	
	float Wpn1Damage;
	int Wpn1Ammo;
	int Wpn1Range;
	
	float Wpn2Damage;
	int Wpn2Ammo;
	int Wpn2Range;
	
	float Wpn3Damage;
	int Wpn3Ammo;
	int Wpn3Range;
	
	float Wpn4Damage;
	int Wpn4Ammo;
	int Wpn4Range;
	
	InAppManager inappManager;
	
	/// <summary>
	/// Two indicators per weapon: UpgradeWeaponLevel turns the first green in both branches, and
	/// the second only once that weapon is upgraded.
	/// </summary>
	public GUITexture wpn1Ind1;
	public GUITexture wpn1Ind2;
	
	public GUITexture wpn2Ind1;
	public GUITexture wpn2Ind2;
	
	public GUITexture wpn3Ind1;
	public GUITexture wpn3Ind2;
	
	public GUITexture wpn4Ind1;
	public GUITexture wpn4Ind2;
	
	public GUIStyle ButtonStyle;
	public GUIStyle LabelStyle;
	public GUIStyle LabelStyle2;
	
	int levelProgress;
	public GameObject Progressbar;
	
	public GUIText[] Text;
	
	public AudioClip ButtonClick;
	
	public GameObject MainMenuObject;
	
	void Start ()
	{
		Time.timeScale=1;
		
		// In scene 0 the store stays closed until Initiate is set from elsewhere. Any other scene
		// opens it at once, hides the loading text and bar that ShowLoading later re-enables, and
		// sets coinsstorebutton on the InAppManager object.
		if(Application.loadedLevel==0)
		{
			Initiate = false;
		}
		else
		{
			Initiate = true;
			GameObject.Find("LoadingText").guiText.enabled = false;
			Progressbar.SetActive(false);
			
			GameObject IAPMANAGER = GameObject.Find("InAppManager");
			IAPMANAGER.GetComponent<InAppManager>().coinsstorebutton = true;
		}
		
		Coins = PlayerPrefs.GetInt("Coins");
		// Adds rather than assigns, so any TotalCoins value set in the inspector is kept on top of
		// the saved coins.
		TotalCoins += Coins;
		
		foreach(GUIText txt in Text)
		{
			// Sizes scale with screen height by integer division. On a 1080-pixel screen, GUI text
			// gets 1080/25 = 43, buttons 30, labels 36 and the title 108.
			txt.fontSize = Screen.height/25;
		}
				
		// Cached for the ShowWin1 flag that is set when a purchase cannot be afforded.
		inappManager = GameObject.Find("InAppManager").GetComponent<InAppManager>();
		
		ButtonStyle.fontSize = Screen.height/35;
		LabelStyle.fontSize = Screen.height/30;
		LabelStyle2.fontSize = Screen.height/10;
	}
	
	void Update ()
	{	
		// The balance is saved every frame under "TotalCoins", a separate key from the "Coins" key
		// that purchases write.
		PlayerPrefs.SetInt("TotalCoins",TotalCoins);
		
		selectedweapon = PlayerPrefs.GetInt("SelectedWeapon");
		unlockedweapon = PlayerPrefs.GetInt("UnlockedWeapon");
		
		// Both helpers read the fields just loaded. UpgradeWeaponLevel runs second, so its
		// Weapon2Level overrides the 1 that UnlockWeaponSystem assigns.
		UnlockWeaponSystem();
		UpgradeWeaponLevel();
		
		// A fresh save has no SelectedWeapon key, so GetInt returns 0. That 0 reaches
		// UnlockWeaponSystem first and matches none of its cases, so every Equip flag keeps its
		// earlier value. Only afterwards does it become weapon 1, so OnGUI draws EQUIPPED on
		// weapon 1 without the key being written.
		if(selectedweapon==0)
		{
			selectedweapon = 1;
		}
		
		// Holding D wipes every saved key on each frame it is down, including coins, unlocks,
		// upgrades and selection.
		if(Input.GetKey(KeyCode.D))
		{
			PlayerPrefs.DeleteAll();
		}
	}
	
	void OnGUI()
	{
		if(Initiate)
		{
			UpgradeTex.SetActive(true);
			
			// Layout rects are fractions of the screen size; the coin count sits 71% across and
			// 16% down.
			GUI.Label (new Rect (Screen.width*.71f, Screen.height*.16f, Screen.width*.05f, Screen.height*.08f),
			           "" + TotalCoins,LabelStyle);
			
			GUI.Label (new Rect (Screen.width/2 - Screen.width*.15f/2, Screen.height*.07f, Screen.width*.15f, Screen.height*.15f),
			           "STORE",LabelStyle2);
			
			#region Weapon Stat Table
			//Weapon Stat Table
			//Wpn 1
			GUI.Label (new Rect (Screen.width*.21f, Screen.height*.375f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn1Damage,LabelStyle);
			// Stat columns sit at 21%, 43%, 65% and 87% across, with damage, ammo and range rows
			// at 37.5%, 43% and 48% down.
			GUI.Label (new Rect (Screen.width*.21f, Screen.height*.43f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn1Ammo,LabelStyle);
			
			GUI.Label (new Rect (Screen.width*.21f, Screen.height*.48f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn1Range+"M",LabelStyle);
			
			
			//wpn2
			GUI.Label (new Rect (Screen.width*.43f, Screen.height*.375f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn2Damage,LabelStyle);
			GUI.Label (new Rect (Screen.width*.43f, Screen.height*.43f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn2Ammo,LabelStyle);
			
			GUI.Label (new Rect (Screen.width*.43f, Screen.height*.48f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn2Range+"M",LabelStyle);
			
			
			//Wpn 3
			GUI.Label (new Rect (Screen.width*.65f, Screen.height*.375f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn3Damage,LabelStyle);
			GUI.Label (new Rect (Screen.width*.65f, Screen.height*.43f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn3Ammo,LabelStyle);
			
			GUI.Label (new Rect (Screen.width*.65f, Screen.height*.48f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn3Range+"M",LabelStyle);
			
			
			//Wpn 4
			GUI.Label (new Rect (Screen.width*.87f, Screen.height*.375f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn4Damage,LabelStyle);
			GUI.Label (new Rect (Screen.width*.87f, Screen.height*.43f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn4Ammo,LabelStyle);
			
			GUI.Label (new Rect (Screen.width*.87f, Screen.height*.48f, Screen.width*.03f, Screen.height*.06f),
			           "" + Wpn4Range+"M",LabelStyle);
			#endregion
			
			#region weapon 1
			#region weapon 1 upgrade
			//Weapon 1 Upgrade part
			Upgradeweapon_1Price = 5000;
			
			// Weapon 1 needs no purchase. Its UPGRADE button shows until the saved Weapon1Level
			// key reads 1.
			if(!UpgradeWpn1)
			{
				if(GUI.Button (new Rect (Screen.width*.0625f,Screen.height*.78f,
				                         Screen.width*.2f, Screen.height*.08f), "UPGRADE\t"+Upgradeweapon_1Price, ButtonStyle))
				{
					audio.PlayOneShot(ButtonClick);
					// A click with too few coins changes nothing except setting ShowWin1 on
					// InAppManager; every BUY and UPGRADE button below works the same way.
					if(TotalCoins>=Upgradeweapon_1Price)
					{						
						TotalCoins = TotalCoins - Upgradeweapon_1Price;
						PlayerPrefs.SetInt ("Coins",TotalCoins);
						PlayerPrefs.SetInt ("Weapon1Level",1);
						// This increment lasts only until the next Update, where
						// UpgradeWeaponLevel sets Weapon1Level to 2 from the key just written.
						Weapon1Level ++;
						UpgradeWpn1 = true;
					}
					
					else
					{
						inappManager.ShowWin1 = true;
					}
				}
			}
			
			// EQUIP only writes the key. The EQUIPPED label and Equip flags move on the next
			// Update, which rereads it.
			if(Equip1)
			{
				if(GUI.Button (new Rect (Screen.width*.1f,Screen.height*.7f,
				                         Screen.width*.12f, Screen.height*.08f), "EQUIP", ButtonStyle))
				{
					PlayerPrefs.SetInt ("SelectedWeapon",1);
					audio.PlayOneShot(ButtonClick);
				}
			}
			
			// The label shares its position with the EQUIP button, which is hidden for the
			// selected weapon.
			if(selectedweapon==1)
			{
				GUI.Label (new Rect (Screen.width*.1f, Screen.height*.7f,
				                     Screen.width*.12f, Screen.height*.07f), "EQUIPPED" ,LabelStyle);
			}
			
			if(Weapon1Level>=2)
			{
				GUI.Label (new Rect (Screen.width*.085f, Screen.height*.78f,
				                     Screen.width*.15f, Screen.height*.07f), "COMPLETED" ,LabelStyle);
			}
			#endregion
			#endregion
			
			#region weapon 2
			#region weapon 2 upgrade
			// Buying stores 2 as UnlockedWeapon. UnlockWeaponSystem then records it under
			// AvailableWeapon2, so UnlockWpn2 turns true next frame and BUY gives way to UPGRADE
			// and EQUIP.
			if(!UnlockWpn2)
			{
				if(GUI.Button (new Rect (Screen.width*.297f,Screen.height*.78f,
				                         Screen.width*.18f, Screen.height*.08f), "BUY\t"+Weapon_2Price, ButtonStyle))
				{
					audio.PlayOneShot(ButtonClick);
					if(TotalCoins>=Weapon_2Price)
					{
						TotalCoins = TotalCoins - Weapon_2Price;
						PlayerPrefs.SetInt ("Coins",TotalCoins);
						PlayerPrefs.SetInt ("UnlockedWeapon",2);
					}
					
					else
					{
						inappManager.ShowWin1 = true;
					}
				}
			}
			
			//Weapon 2 Upgrade part
			if(UnlockWpn2)
			{
				Upgradeweapon_2Price = 10000;
				
				if(!UpgradeWpn2)
				{
					if(GUI.Button (new Rect (Screen.width*.288f,Screen.height*.78f,
					                         Screen.width*.2f, Screen.height*.08f), "UPGRADE\t"+Upgradeweapon_2Price, ButtonStyle))
					{
						audio.PlayOneShot(ButtonClick);
						if(TotalCoins>=Upgradeweapon_2Price)
						{
							TotalCoins = TotalCoins - Upgradeweapon_2Price;
							PlayerPrefs.SetInt ("Coins",TotalCoins);
							PlayerPrefs.SetInt ("Weapon2Level",1);
							// Overwritten on the next Update, which sets Weapon2Level to 2 once
							// the saved key reads 1.
							Weapon2Level += 4;
							UpgradeWpn2 = true;
						}
						
						else
						{
							inappManager.ShowWin1 = true;
						}
					}
				}
				
				if(Equip2)
				{
					if(GUI.Button (new Rect (Screen.width*.325f,Screen.height*.7f,
					                         Screen.width*.12f, Screen.height*.08f), "EQUIP", ButtonStyle))
					{
						PlayerPrefs.SetInt ("SelectedWeapon",2);
						audio.PlayOneShot(ButtonClick);
					}
				}
			}
			
			if(selectedweapon==2)
			{
				GUI.Label (new Rect (Screen.width*.325f, Screen.height*.7f,
				                     Screen.width*.12f, Screen.height*.07f), "EQUIPPED" ,LabelStyle);
			}
			
			if(Weapon2Level>=2)
			{
				GUI.Label (new Rect (Screen.width*.31f, Screen.height*.78f,
				                     Screen.width*.15f, Screen.height*.07f), "COMPLETED" ,LabelStyle);
			}
			#endregion
			#endregion
			
			#region weapon 3
			#region weapon 3 upgrade
			if(!UnlockWpn3)
			{
				if(GUI.Button (new Rect (Screen.width*.52f,Screen.height*.78f,
				                         Screen.width*.18f, Screen.height*.08f), "BUY\t"+Weapon_3Price, ButtonStyle))
				{
					audio.PlayOneShot(ButtonClick);
					if(TotalCoins>=Weapon_3Price)
					{
						TotalCoins = TotalCoins - Weapon_3Price;
						PlayerPrefs.SetInt ("Coins",TotalCoins);
						PlayerPrefs.SetInt ("UnlockedWeapon",3);
					}
					
					else
					{
						inappManager.ShowWin1 = true;
					}
				}
			}
			
			//Weapon 3 Upgrade part
			if(UnlockWpn3)
			{
				Upgradeweapon_3Price = 20000;
				
				if(!UpgradeWpn3)
				{				
					if(GUI.Button (new Rect (Screen.width*.51f,Screen.height*.78f,
					                         Screen.width*.2f, Screen.height*.08f), "UPGRADE\t"+Upgradeweapon_3Price, ButtonStyle))
					{
						audio.PlayOneShot(ButtonClick);
						if(TotalCoins>=Upgradeweapon_3Price)
						{
							TotalCoins = TotalCoins - Upgradeweapon_3Price;
							PlayerPrefs.SetInt ("Coins",TotalCoins);
							PlayerPrefs.SetInt ("Weapon3Level",1);
							// No level field changes here. COMPLETED appears after the next Update
							// reads Weapon3Level as 1; weapon 4 below works the same way.
							UpgradeWpn3 = true;
						}
						
						else
						{
							inappManager.ShowWin1 = true;
						}
					}
				}
				
				if(Equip3)
				{
					if(GUI.Button (new Rect (Screen.width*.55f,Screen.height*.7f,
					                         Screen.width*.12f, Screen.height*.08f), "EQUIP", ButtonStyle))
					{
						PlayerPrefs.SetInt ("SelectedWeapon",3);
						audio.PlayOneShot(ButtonClick);
					}
				}
			}
			
			if(selectedweapon==3)
			{
				GUI.Label (new Rect (Screen.width*.55f, Screen.height*.7f,
				                     Screen.width*.12f, Screen.height*.07f), "EQUIPPED" ,LabelStyle);
			}
			
			if(Weapon3Level>=2)
			{
				GUI.Label (new Rect (Screen.width*.53f, Screen.height*.78f,
				                     Screen.width*.15f, Screen.height*.07f), "COMPLETED" ,LabelStyle);
			}
			#endregion
			#endregion
			
			#region weapon 4
			#region weapon 4 upgrade
			if(!UnlockWpn4)
			{
				if(GUI.Button (new Rect (Screen.width*.745f,Screen.height*.78f,
				                         Screen.width*.18f, Screen.height*.08f), "BUY\t"+Weapon_4Price, ButtonStyle))
				{
					audio.PlayOneShot(ButtonClick);
					if(TotalCoins>=Weapon_4Price)
					{
						TotalCoins = TotalCoins - Weapon_4Price;
						PlayerPrefs.SetInt ("Coins",TotalCoins);
						PlayerPrefs.SetInt ("UnlockedWeapon",4);
					}
					
					else
					{
						inappManager.ShowWin1 = true;
					}
				}
			}
			
			//Weapon 4 Upgrade part
			if(UnlockWpn4)
			{
				Upgradeweapon_4Price = 30000;
				if(!UpgradeWpn4)
				{				
					if(GUI.Button (new Rect (Screen.width*.736f,Screen.height*.78f,
					                         Screen.width*.2f, Screen.height*.08f), "UPGRADE\t"+Upgradeweapon_4Price, ButtonStyle))
					{
						audio.PlayOneShot(ButtonClick);
						if(TotalCoins>=Upgradeweapon_4Price)
						{
							TotalCoins = TotalCoins - Upgradeweapon_4Price;
							PlayerPrefs.SetInt ("Coins",TotalCoins);
							PlayerPrefs.SetInt ("Weapon4Level",1);
							UpgradeWpn4 = true;
						}
						
						else
						{
							inappManager.ShowWin1 = true;
						}
					}
				}
				
				if(Equip4)
				{
					if(GUI.Button (new Rect (Screen.width*.77f,Screen.height*.7f,
					                         Screen.width*.12f, Screen.height*.08f), "EQUIP", ButtonStyle))
					{
						PlayerPrefs.SetInt ("SelectedWeapon",4);
						audio.PlayOneShot(ButtonClick);
					}
				}
			}
			
			if(selectedweapon==4)
			{
				GUI.Label (new Rect (Screen.width*.77f, Screen.height*.7f,
				                     Screen.width*.12f, Screen.height*.07f), "EQUIPPED" ,LabelStyle);
			}
			
			if(Weapon4Level>=2)
			{
				GUI.Label (new Rect (Screen.width*.76f, Screen.height*.78f,
				                     Screen.width*.15f, Screen.height*.07f), "COMPLETED" ,LabelStyle);
			}
			#endregion
			#endregion
			
			// DONE clears coinsstorebutton and ShowWin1 in both branches. In scene 0 it also
			// reactivates the main menu and clears Initiate, so the next OnGUI deactivates
			// UpgradeTex; in other scenes ShowLoading takes over.
			if(GUI.Button (new Rect (Screen.width*.84f, Screen.height/1.15f,
			                         Screen.width*.1f, Screen.height*.1f), "DONE", ButtonStyle))
			{
				audio.PlayOneShot(ButtonClick);
				if(Application.loadedLevel==0)
				{
					MainMenuObject.SetActive (true);
					
					GameObject MenuSystemObject = GameObject.Find("MenuSysem");
					MenuSystemObject.GetComponent<MenuSystem>().UpgradeOn = false;
					
					GameObject IAPMANAGER = GameObject.Find("InAppManager");
					IAPMANAGER.GetComponent<InAppManager>().coinsstorebutton = false;
					
					Initiate = false;
					inappManager.ShowWin1 = false;
				}
				
				else
				{
					GameObject IAPMANAGER = GameObject.Find("InAppManager");
					IAPMANAGER.GetComponent<InAppManager>().coinsstorebutton = false;
					inappManager.ShowWin1 = false;
					StartCoroutine(ShowLoading("SniperMap1"));
				}
			}
		}
		
		else
		{
			if(!Initiate)
			{
				UpgradeTex.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// UnlockedWeapon holds only the most recent purchase, so each value is copied into its own
	/// AvailableWeaponN key. After buying 2 and then 3, UnlockedWeapon is 3 but AvailableWeapon2
	/// stays 1, which keeps both weapons unlocked.
	/// </summary>
	void UnlockWeaponSystem()
	{
		if(unlockedweapon==2)
		{
			PlayerPrefs.SetInt ("AvailableWeapon2",1);
		}
		
		if(unlockedweapon==3)
		{
			PlayerPrefs.SetInt ("AvailableWeapon3",1);
		}
		
		if(unlockedweapon==4)
		{
			PlayerPrefs.SetInt ("AvailableWeapon4",1);
		}
		
		int ForAvailableWeapon2 = PlayerPrefs.GetInt("AvailableWeapon2");
		int ForAvailableWeapon3 = PlayerPrefs.GetInt("AvailableWeapon3");
		int ForAvailableWeapon4 = PlayerPrefs.GetInt("AvailableWeapon4");
		
		// GetInt returns 0 for absent keys, so an unbought weapon leaves its flags as they were.
		if(ForAvailableWeapon2==1)
		{
			UnlockWpn2 = true;
			Equip2 = true;
			// UpgradeWeaponLevel sets Weapon2Level to 1 or 2 later in the same Update, overriding
			// this value.
			Weapon2Level = 1;
		}
		
		if(ForAvailableWeapon3==1)
		{
			UnlockWpn3 = true;
			Equip3 = true;
		}
		
		if(ForAvailableWeapon4==1)
		{
			UnlockWpn4 = true;
			Equip4 = true;
		}
		
		// Each case turns EQUIP off for the selected weapon and on for the other three, even those
		// not yet unlocked. OnGUI shows EQUIP for weapons 2 to 4 only inside their unlock branch.
		if(selectedweapon==1)
		{
			Equip1 = false;
			
			Equip2 = true;
			Equip3 = true;
			Equip4 = true;
		}
		
		if(selectedweapon==2)
		{
			Equip2 = false;
			
			Equip1 = true;
			Equip3 = true;
			Equip4 = true;
		}
		
		if(selectedweapon==3)
		{
			Equip3 = false;
			
			Equip1 = true;
			Equip2 = true;
			Equip4 = true;
		}
		
		if(selectedweapon==4)
		{
			Equip4 = false;
			
			Equip1 = true;
			Equip2 = true;
			Equip3 = true;
		}
	}
	
	/// <summary>
	/// A saved level key of 1 means upgraded: the level becomes 2, the upgrade button hides, both
	/// indicators turn green and the upgraded stats apply. Any other value gives level 1 and base
	/// stats. This runs every frame, so a changed key shows up one frame later.
	/// </summary>
	void UpgradeWeaponLevel()
	{
		int ForWeapon1Level = PlayerPrefs.GetInt("Weapon1Level");
		int ForWeapon2Level = PlayerPrefs.GetInt("Weapon2Level");
		int ForWeapon3Level = PlayerPrefs.GetInt("Weapon3Level");
		int ForWeapon4Level = PlayerPrefs.GetInt("Weapon4Level");
		
		//Weapon1
		if(ForWeapon1Level==1)
		{
			Weapon1Level = 2;
			UpgradeWpn1 = true;
			
			wpn1Ind1.color = Color.green;
			wpn1Ind2.color = Color.green;
			
			// Upgrading weapon 1 raises damage from 0.4 to 0.8 and ammo from 1 to 2, but cuts
			// range from 45 to 40. Every weapon's upgrade likewise adds damage and one ammo and
			// loses 5 range.
			Wpn1Damage = 0.8f;
			Wpn1Ammo = 2;
			Wpn1Range = 40;
		}
		
		else
		{
			Weapon1Level = 1;
			UpgradeWpn1 = false;
			
			wpn1Ind1.color = Color.green;
			
			Wpn1Damage = 0.4f;
			Wpn1Ammo = 1;
			Wpn1Range = 45;
		}
		
		//Weapon 2
		if(ForWeapon2Level==1)
		{
			Weapon2Level = 2;
			UpgradeWpn2 = true;
			
			wpn2Ind1.color = Color.green;
			wpn2Ind2.color = Color.green;
			
			Wpn2Damage = 1.3f;
			Wpn2Ammo = 3;
			Wpn2Range = 30;
		}
		
		else
		{
			Weapon2Level = 1;
			UpgradeWpn2 = false;
			
			wpn2Ind1.color = Color.green;
			
			Wpn2Damage = 1f;
			Wpn2Ammo = 2;
			Wpn2Range = 35;
		}
		//Weapon3
		if(ForWeapon3Level==1)
		{
			Weapon3Level = 2;
			UpgradeWpn3 = true;
			
			wpn3Ind1.color = Color.green;
			wpn3Ind2.color = Color.green;
			
			Wpn3Damage = 1.8f;
			Wpn3Ammo = 4;
			Wpn3Range = 20;
		}
		
		else
		{
			Weapon3Level = 1;
			UpgradeWpn3 = false;
			
			wpn3Ind1.color = Color.green;
			
			Wpn3Damage = 1.5f;
			Wpn3Ammo = 3;
			Wpn3Range = 25;
		}
		//Weapon4
		if(ForWeapon4Level==1)
		{
			Weapon4Level = 2;
			UpgradeWpn4 = true;
			
			wpn4Ind1.color = Color.green;
			wpn4Ind2.color = Color.green;
			
			Wpn4Damage = 2.5f;
			Wpn4Ammo = 5;
			Wpn4Range = 10;
		}
		
		else
		{
			Weapon4Level = 1;
			UpgradeWpn4 = false;
			
			wpn4Ind1.color = Color.green;
			
			Wpn4Damage = 2f;
			Wpn4Ammo = 4;
			Wpn4Range = 15;
		}
	}
	
	/// <summary>
	/// Hides the store, shows the loading text and bar, then moves the bar each frame until the
	/// asynchronous scene load reports done.
	/// </summary>
	IEnumerator ShowLoading(string levelname) 
	{
		Initiate = false;
		UpgradeTex.SetActive (false);
		GameObject.Find("LoadingText").guiText.enabled = true;
		Progressbar.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(levelname);
		// The starting x is captured once, so each frame's offset is measured from the same point;
		// at progress 0.5 the bar sits 0.02 to its right.
		float barStartX = Progressbar.transform.localPosition.x;
		while (!async.isDone)
		{
			levelProgress = (int)async.progress;
			// The bar stands progress/25 right of where it started, so it follows the load.
			Progressbar.transform.localPosition = new Vector3(barStartX + async.progress/25,Progressbar.transform.localPosition.y,Progressbar.transform.localPosition.z);
		    yield return null;
		}
	}
}
