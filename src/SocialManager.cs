/*
 * Submits leaderboard scores and unlocks achievements through Play Games Services, and opens the
 * leaderboard or achievement screens. Each call checks sign-in first. Submissions and unlocks are
 * silently dropped when signed out, while the show methods start sign-in instead of opening a
 * panel. Other scripts reach it through the static instance.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this object's Start has run;
	/// code running in another object's Awake would see null.
	/// </summary>
	public static SocialManager instance;

	public string[] A_LEADER;
	public string[] IOS_LEADER;
	public string[] A_ACHIEVE;
	public string[] IOS_ACHIEVE;

	void Start () {
		instance = this;
	}

	/// <summary>
	/// RankNum picks a leaderboard id from A_LEADER, which must hold at least eight entries. Cases
	/// 0 to 2 use the same index, 3 and 4 use indexes 5 and 6, 5 and 6 use indexes 3 and 4, and 7
	/// uses index 7. Any other RankNum does nothing.
	/// </summary>
	public void RankEnd(int RankNum, int RankScore){
		switch(RankNum){
		case 0:
			if (Prime31.PlayGameServices.isSignedIn()) {
				// The score is sent only if it does not exceed the recorded MaxStage_Mission; for
				// example, RankScore 40 with MaxStage_Mission 35 submits nothing.
				if(DataBaseScript.instance.MaxStage_Mission >= RankScore){
					Prime31.PlayGameServices.submitScore(A_LEADER[0], RankScore, "");
				}
			}
			break;
		case 1:
			if (Prime31.PlayGameServices.isSignedIn()) {
				if(DataBaseScript.instance.MaxStage_Mission >= RankScore){
					Prime31.PlayGameServices.submitScore(A_LEADER[1], RankScore, "");
				}
			}
			break;
		case 2:
			if (Prime31.PlayGameServices.isSignedIn()) {
				if(DataBaseScript.instance.MaxStage_Mission >= RankScore){
					Prime31.PlayGameServices.submitScore(A_LEADER[2], RankScore, "");
				}
			}
			break;
		case 3:
			if (Prime31.PlayGameServices.isSignedIn()) {
					// Cases 3 and 4 submit without comparing against any stored maximum.
					Prime31.PlayGameServices.submitScore(A_LEADER[5], RankScore, "");
			}
			break;
		case 4:
			if (Prime31.PlayGameServices.isSignedIn()) {
					Prime31.PlayGameServices.submitScore(A_LEADER[6], RankScore, "");
			}
			break;
		case 5:
			if (Prime31.PlayGameServices.isSignedIn()) {
				if(DataBaseScript.instance.MaxStage_Mission >= RankScore){
					Prime31.PlayGameServices.submitScore(A_LEADER[3], RankScore, "");
				}
			}
			break;
		case 6:
			if (Prime31.PlayGameServices.isSignedIn()) {
				if(DataBaseScript.instance.MaxStage_Mission >= RankScore){
					Prime31.PlayGameServices.submitScore(A_LEADER[4], RankScore, "");
				}
			}
			break;
		case 7:
			if (Prime31.PlayGameServices.isSignedIn()) {
				// Case 7 compares against MaxStage_BossRaid instead of MaxStage_Mission.
				if(DataBaseScript.instance.MaxStage_BossRaid>= RankScore){
					Prime31.PlayGameServices.submitScore(A_LEADER[7], RankScore, "");
				}
			}
			break;
		}
	}
	
	public void AchieveEnd(int AchieveNum){
		//Achieve
		switch(AchieveNum){
		case 1:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_01", true);
			}
			break;
		case 2:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_02", true);
			}
			break;
		case 3:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_03", true);
			}
			break;
		case 4:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_04", true);
			}
			break;
		case 5:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_05", true);
			}
			break;
		case 6:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_06", true);
			}
			break;
		case 7:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_07", true);
			}
			break;
		case 8:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_08", true);
			}
			break;
		case 9:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_09", true);
			}
			break;
		case 10:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_10", true);
			}
			break;
		case 11:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_11", true);
			}
			break;
		case 12:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_12", true);
			}
			break;
		case 13:
			if (Prime31.PlayGameServices.isSignedIn()) {
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_13", true);
			}
			break;
		}
	}

	public void ShowRanking(int rank_numb_){
		if (Prime31.PlayGameServices.isSignedIn()) {
			Prime31.PlayGameServices.showLeaderboards();
		} else {
			// When signed out, only sign-in is started and the leaderboard panel is not opened
			// afterwards, so the player has to trigger it again.
			Prime31.PlayGameServices.authenticate();
		}	
	}

	public void ShowRanks(){
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Prime31.PlayGameServices.showLeaderboards ();
		} else {
			Prime31.PlayGameServices.authenticate ();
		}
	}

	/// <summary>
	/// Uses the same sign-in fallback as ShowRanks but opens the achievements panel.
	/// </summary>
	public void ShowAchieves(){
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Prime31.PlayGameServices.showAchievements ();
		} else {
			Prime31.PlayGameServices.authenticate ();
		}
	}
}
