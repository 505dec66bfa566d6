/*
 * Draws three IMGUI buttons that log data from DataTableManager.Instance: the weapon name for id
 * idid, the stats of weapon 3 scaled to level 10, and four language columns of entry idid.
 */
using UnityEngine;

public class Test : MonoBehaviour 
{
	public int idid;
	public string Name;
	void Start ()
	{
		
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0, 0, 100, 100), "ITEM NAME"))
		{		
			Debug.Log( DataTableManager.Instance.refWeapon[idid].ITEM_NAME);
		}

		if(GUI.Button(new Rect(100, 0, 100, 100), "result"))
		{		
			// Both lookups throw KeyNotFoundException if weapon 3 is not loaded.
			float dam   	= DataTableManager.Instance.GetWeaponData(10, 3)[0];
			float at_speed 	= DataTableManager.Instance.GetWeaponData(10, 3)[1];
			Debug.Log("dam = " + dam
			+ "\nat_spped = " + at_speed);
		}

		if(GUI.Button(new Rect(100, 100, 100, 100), "Language"))
		{		
			Debug.Log( DataTableManager.Instance.refLanguage[idid].EN);
			Debug.Log( DataTableManager.Instance.refLanguage[idid].KO);
			Debug.Log( DataTableManager.Instance.refLanguage[idid].RU);
			Debug.Log( DataTableManager.Instance.refLanguage[idid].JP);
		}
	}
}
