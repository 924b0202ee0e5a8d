using UnityEngine;
using System.Collections;

using admob;

/// <summary>
/// Loading scene: it waits one second, then calls LanteVexADS.LoadingScreenAD, then waits
/// loadingTimer seconds before loading leveltoload.
/// </summary>
public class LoadingScript : MonoBehaviour {

	public float loadingTimer;
	public static int leveltoload=0;


	IEnumerator Start () {

		Time.timeScale=1;


		Admob.Instance().removeBanner("defaultBanner");
		Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0,"defaultBanner");

		yield return new WaitForSeconds(1);
		
		LanteVexADS.LoadingScreenAD();
		
		
		
		yield return new WaitForSeconds(loadingTimer);

		
		Application.LoadLevel(leveltoload);

	}

}
