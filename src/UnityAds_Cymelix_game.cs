/*
 * Plays Unity Ads videos for the game's screens: each ViewViedeo_ method picks a placement and,
 * for rewarded ones, a result handler, and ShowVideo passes both to Advertisement.Show. Each
 * handler calls back into the screen that asked, through that screen's static instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Kept across scenes: Unity Ads videos; the rewarded ones pay out only when watched to the end.
/// </summary>
public class UnityAds_Cymelix_game : MonoBehaviour {
	public static UnityAds_Cymelix_game instance;

	public string GameId;
	// Unity Ads' default placements: "video" may be skipped, "rewardedVideo" may not.
	public string Placement_Video = "video";
	public string Placement_Reward = "rewardedVideo";

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);
		// Skipped when the SDK is already initialized, so a second copy's Awake does not
		// initialize it again.
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize (GameId);
		}
	}

	public void ViewViedeo_Just () {
		ShowVideo (Placement_Video, null);
	}

	public void ViewViedeo_Weapon () {
		ShowVideo (Placement_Reward, ViewEnd_Weapon);
	}

	public void ViewViedeo_Ticket () {
		ShowVideo (Placement_Reward, ViewEnd_Ticket);
	}

	public void ViewViedeo_Mine () {
		ShowVideo (Placement_Reward, ViewEnd_Mine);
	}

	public void ViewViedeo_Shop () {
		ShowVideo (Placement_Reward, ViewEnd_Shop);
	}

	/// <summary>
	/// When no ad is ready, nothing is shown and the handler never runs, so the screen pays nothing
	/// and is not told.
	/// </summary>
	void ShowVideo (string placement_, System.Action<ShowResult> result_) {
		if (Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = result_;
			Advertisement.Show (placement_, options);
		}
	}

	void ViewEnd_Weapon (ShowResult result) {
		if (result == ShowResult.Finished) {
			Weapon_Draw.instance.view_end_weapon ();
		}
	}

	void ViewEnd_Ticket (ShowResult result) {
		if (result == ShowResult.Finished) {
			Weapon_Draw.instance.view_end_ticket ();
		}
	}

	void ViewEnd_Mine (ShowResult result) {
		if (result == ShowResult.Finished) {
			Mine_Script.instance.toget_video_end ();
		}
	}

	void ViewEnd_Shop (ShowResult result) {
		if (result == ShowResult.Finished) {
			Shop_Script.instance.view_end_gem ();
		}
	}
}
