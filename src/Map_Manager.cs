using UnityEngine;

public class Map_Manager : MonoBehaviour {

	//맵의 이름 , 혹은 배경 , 행성에 대한 정보 , 그리상 섬 , 미사일장 , 지상전...
	public static Map_Manager instance;

	[System.Serializable]
	public class MapData{
		public string MAPNAME;
		public string INFORTEXT;
	}
	/// <summary>
	/// Filled in the Inspector. MaxStageNumber is set on its own, apart from this array's length.
	/// </summary>
	public MapData [] MapData_Manager;

	//지원되는 맵의 수
	public int MaxStageNumber;

	void Awake () {
		 instance = this;
	}

}
