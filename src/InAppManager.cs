using UnityEngine;

/// <summary>
/// The coins store's window. Its button is drawn while coinsstorebutton is on, and the window
/// while ShowWin1 is on; the store turns ShowWin1 on when a purchase is short of coins.
/// </summary>
public class InAppManager : MonoBehaviour {
	
	public bool coinsstorebutton;
	public bool ShowWin1;
	
	void OnGUI()
	{
		if(coinsstorebutton)
		{
			if(GUI.Button (new Rect (Screen.width*.78f, Screen.height*.16f, Screen.width*.1f, Screen.height*.08f), "COINS"))
			{
				ShowWin1 = true;
			}
		}
		
		if(ShowWin1)
		{
			GUI.Label (new Rect (Screen.width*.4f, Screen.height*.55f, Screen.width*.2f, Screen.height*.06f), "COINS STORE");
			
			if(GUI.Button (new Rect (Screen.width*.45f, Screen.height*.61f, Screen.width*.1f, Screen.height*.07f), "CLOSE"))
			{
				ShowWin1 = false;
			}
		}
	}
}
