/*
 * Holds handlers for removing ads, restoring purchases and buying stages 2 to 8. Each one writes a
 * log line and does nothing else, so no purchase is made or recorded.
 */
using UnityEngine;

public class IapManager : MonoBehaviour {
    
	public void RemoveAds()
	{
		Debug.Log("=========== + RemoveAds");
	}

	public void RestoreMyPurchase()
	{
		Debug.Log("=========== + RestoreMyPurchase");
	}

	public void PurchaseStage2()
	{
		Debug.Log("=========== + PurchaseStage2");
	}

	public void PurchaseStage3()
	{
		Debug.Log("=========== + PurchaseStage3");
	}

	public void PurchaseStage4()
	{
		Debug.Log("=========== + PurchaseStage4");
	}

	public void PurchaseStage5()
	{
		Debug.Log("=========== + PurchaseStage5");
	}

	public void PurchaseStage6()
	{
		Debug.Log("=========== + PurchaseStage6");
	}
	
	public void PurchaseStage7()
	{
		Debug.Log("=========== + PurchaseStage7");
	}

	public void PurchaseStage8()
	{
		Debug.Log("=========== + PurchaseStage8");
	}
}
