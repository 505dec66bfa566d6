/*
 * Fills ten labels from RewardManager.instance.DebugText once at Start, and loads the scene named
 * BackScene when Escape is pressed. DebugText and Label_Reard each need at least ten entries.
 */
using UnityEngine;

public class RewardScene : MonoBehaviour 
{
    public string BackScene;

    string[] REWARDSTRING = new string[10];
    
    public UILabel[] Label_Reard = new UILabel[10];
    void Start()
    {
        SetUI();
    }   
    void SetUI()
    {
        for (int i = 0; i < 10; i++)
        {
            REWARDSTRING[i] = RewardManager.instance.DebugText[i];
            Label_Reard[i].text = string.Empty + REWARDSTRING[i];
        }           
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(BackScene);        
    }
    void Toback()
    {
        RewardManager.instance.ShowText = false;
    }
}
