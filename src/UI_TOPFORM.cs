/*
 * Rewrites the top bar's currency and item counters every frame from the shared game data. The
 * gold and gem labels are always written. Every other label group is written only when its
 * inspector flag is set, so labels of disabled groups may stay unassigned. Most counts go through
 * Get_String_Number_Gold, while potions, tickets and chest counts are shown as raw numbers.
 */
using UnityEngine;

public class UI_TOPFORM : MonoBehaviour {
	public UILabel LABEL_GOLD;
	public UILabel LABEL_GEM;
	public bool Key_Bool;
	public UILabel LABEL_S_KEY;
	public UILabel LABEL_G_KEY;

	public bool Book_Bool;
	public UILabel LABEL_S_BOOK;
	public UILabel LABEL_G_BOOK;

	public bool Potion_Bool;
	public UILabel LABEL_POTION;

	public bool Honor_Bool;
	public UILabel LABEL_B_HONOR;

	public bool Ticket_Bool;
	public UILabel LABEL_TICKET;

	public bool P_Coin_Bool;
	public UILabel LABEL_PCOIN;

	public bool Chest_Bool;
	/// <summary>
	/// Needs six entries, but only indexes 1 to 5 are written.
	/// </summary>
	public UILabel[] Label_Chest = new UILabel[6]; 
	
	// Update is called once per frame
	void Update () {
		SetUI ();
	}

	void SetUI(){
		LABEL_GOLD.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.gold);
		LABEL_GEM.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.gem);
		
		if(Key_Bool){
			LABEL_S_KEY.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Sliver_Key);
			LABEL_G_KEY.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Gold_Key);
		}

		if(Book_Bool){
			LABEL_S_BOOK.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Normal_Book);
			LABEL_G_BOOK.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Rare_Book);
		}
		
		if(Honor_Bool){
			LABEL_B_HONOR.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.B_Honor);
		}

		if(Potion_Bool){
			LABEL_POTION.text = "" + Singleton<DataManager>.Instance.gameData.PotionHave;
		}

		// Shows the ticket count followed by the raid timer in parentheses, and colors the label
		// red at zero or below and green otherwise.
		if (Ticket_Bool) {
				LABEL_TICKET.text = "" + Singleton<DataManager>.Instance.gameData.RaidTicket + " ("
						+ DataBaseScript.instance.SecondToTime((int)DataStream_PFB.instance.Time_raid_T) + ")";
				if (Singleton<DataManager>.Instance.gameData.RaidTicket <= 0) {
						LABEL_TICKET.color = Color.red;
				} else {
						LABEL_TICKET.color = Color.green;
				}
		}

		if(P_Coin_Bool){
			LABEL_PCOIN.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.b_coin);
		}


		if(Chest_Bool){
			// Starts at 1, so Label_Chest[0] and ITEM_BOX[0] are never touched here.
			for(int i=1; i<6; i++){
				Label_Chest[i].text = "" + Singleton<DataManager>.Instance.gameData.ITEM_BOX[i];
			}
		}
	}
}
