using UnityEngine;

/// <summary>
/// Main menu. Its UPGRADE button hides the menu and opens the store, whose DONE button turns
/// UpgradeOn off and brings the menu back.
/// </summary>
public class MenuSystem : MonoBehaviour {
	
	public bool UpgradeOn;
	
	public GameObject MainMenuObject;
	public UpgradeWeapon Store;
	
	void OnGUI()
	{
		if(!UpgradeOn)
		{
			if(GUI.Button (new Rect (Screen.width*.4f, Screen.height*.5f, Screen.width*.2f, Screen.height*.1f), "UPGRADE"))
			{
				UpgradeOn = true;
				MainMenuObject.SetActive (false);
				Store.Initiate = true;
				
				GameObject IAPMANAGER = GameObject.Find("InAppManager");
				IAPMANAGER.GetComponent<InAppManager>().coinsstorebutton = true;
			}
		}
	}
}
