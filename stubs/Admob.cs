// Stand-in for the AdMob plugin: no network and no ads. A load makes an interstitial ready once the
// ids are set; a show logs that it was shown and uses it up.
namespace admob
{
	public enum AdmobGender { NONE, MALE, FEMALE }

	public class Admob
	{
		static Admob instance;
		string interstitialId;
		bool testing;
		AdmobGender gender;
		bool ready;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerId, string interstitialId) => this.interstitialId = interstitialId;
		public void setTesting(bool testing) => this.testing = testing;
		public void setGender(AdmobGender gender) => this.gender = gender;
		public void loadInterstitial() => ready = !string.IsNullOrEmpty(interstitialId);
		public bool isInterstitialReady() => ready;

		public void showInterstitial()
		{
			if (!ready) return;
			UnityEngine.Debug.Log($"interstitial {interstitialId} shown (testing {testing}, gender {gender})");
			ready = false;
		}
	}
}
