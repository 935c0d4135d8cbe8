using UnityEngine;

public class admobservice: MonoBehaviour
{
	public string bannerId;
	public string interstitialId;
	public bool testMode;
	admob.Admob ad;

	// Use this for initialization
	void Start () {
		this.initAdmob ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void initAdmob(){
		this.ad = admob.Admob.Instance();
		// Interstitial loading needs the ids set first, so init comes before loadInterstitial.
		this.ad.initAdmob (bannerId, interstitialId);
		this.ad.setTesting (testMode);
		this.ad.setGender (admob.AdmobGender.MALE);
		Debug.Log ("admob inited");

		this.ad.loadInterstitial ();
	}

	public void showInterstitial(){
		// An advert that is not ready is not shown; instead a load starts so a later resume can
		// show it.
		if(this.ad.isInterstitialReady()){
			this.ad.showInterstitial();
		}else{
			this.ad.loadInterstitial();
		}
	}


	void OnApplicationPause(bool state){
		// state is false when the app resumes, so an advert is tried on each return from the
		// background, once Start has set up the ad.
		if(!state && this.ad != null){
			this.showInterstitial ();
		}
	}
}
