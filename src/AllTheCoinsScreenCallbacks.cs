/*
 * Records the coin pack picked in clickedonitem and asks the WearKit object to start that store
 * purchase. When buycoinsonphone later reports the same item id, the recorded coins are added to
 * the saved remainingcoins total. removecoins subtracts from that total, and both paths refresh
 * the showcoins display.
 */
using UnityEngine;

public class AllTheCoinsScreenCallbacks : MonoBehaviour {
	public Transform globalcoins;
	private float money;
	private int coins;
	private string selecteditemid;
	public void clickedonitem(int noOfCoins,string name,float moneyrequired,string item_id){
		money=moneyrequired;
		coins=noOfCoins;
		selecteditemid=item_id;
		GameObject.Find("WearKit").GetComponent<WearKit>().BuyItemFromPlayStore(item_id);
		GameObject.Find("WearKit").GetComponent<WearKit>().ShowToast("Please complete this transaction on your handheld device");
		print("epended "+noOfCoins+"coins and purchased item"+name+"money required "+moneyrequired+"item id is "+item_id);
	}
	public void buycoinsonphone(string itemid){
		// An id other than the last selected one, or a call before any selection, credits nothing.
		if(selecteditemid==itemid){
			PlayerPrefs.SetInt("remainingcoins",PlayerPrefs.GetInt("remainingcoins")+coins);
			globalcoins.GetComponent<showcoins>().showremainingcoins();
		}
	}
	public void successfullybaught(){}
	public void removecoins(int coins){
		PlayerPrefs.SetInt("remainingcoins",PlayerPrefs.GetInt("remainingcoins")-coins);
		globalcoins.GetComponent<showcoins>().showremainingcoins();
	}
}
