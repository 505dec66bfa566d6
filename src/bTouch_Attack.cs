/*
 * Each frame that bTouch.GetTouch(buttonkey) returns true, sends TriggerAttack to PlayerOb; the
 * call is ignored if nothing there receives it.
 */
using UnityEngine;

public class bTouch_Attack : MonoBehaviour 
{
    public string buttonkey;
    public GameObject PlayerOb;

    void Update()
    {
        if(bTouch.GetTouch(buttonkey))
            PlayerOb.SendMessage("TriggerAttack", SendMessageOptions.DontRequireReceiver);
    }
         
}
