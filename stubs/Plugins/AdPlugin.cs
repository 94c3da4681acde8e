// Stand-in for the ad plug-in (not in these scripts): it logs each request and shows no ad.
using UnityEngine;

public class AdPlugin : MonoBehaviour
{
	void ShowBanner ()
	{
		Debug.Log ("Ad request: banner (no ad shown)");
	}

	void ShowInter ()
	{
		Debug.Log ("Ad request: interstitial (no ad shown)");
	}

	void ShowVideo ()
	{
		Debug.Log ("Ad request: video (no ad shown)");
	}
}
