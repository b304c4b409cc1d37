/*
 * On Start, schedules one call 0.2 seconds later that asks FyberUIManger to show a bottom banner
 * ad.
 */
using UnityEngine;
public class FyberBanner : MonoBehaviour
{
   private void Start()
   {
		CancelInvoke("FyberBannerOnClick");
		Invoke("FyberBannerOnClick", 0.2f);
   }
   void FyberBannerOnClick()
	{
		FyberUIManger.Instance.BannerAdsButtonOnclick();
	}
}
