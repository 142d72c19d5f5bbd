// Stand-in for the WearKit watch-to-phone plug-in, not the plug-in itself. A toast is printed; a
// purchase is only asked for: as a billing stand-in it answers unpaid and never confirms one. The
// phone's confirmation would arrive as AllTheCoinsScreenCallbacks.buycoinsonphone(id).
using UnityEngine;

public class WearKit : MonoBehaviour
{
    public void ShowToast(string text)
    {
        print("toast: " + text);
    }

    public void BuyItemFromPlayStore(string itemId)
    {
        print("purchase of " + itemId + " waits on the handheld");
    }
}
