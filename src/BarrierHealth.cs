using UnityEngine;

/// <summary>
/// Health of a barrier that enemies attack. While StartBlinking is on, the barrier's renderer
/// switches off and on every frame.
/// </summary>
public class BarrierHealth : MonoBehaviour {
	
	public int CurrHealth = 100;
	public bool StartBlinking;
	
	void Update ()
	{
		if(StartBlinking)
		{
			renderer.enabled = !renderer.enabled;
		}
		
		else
		{
			renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Adds adj to the health, which does not go below 0.
	/// </summary>
	public void AdjustCurrHealth(int adj)
	{
		CurrHealth += adj;
		
		if(CurrHealth<0)
		{
			CurrHealth = 0;
		}
	}
}
