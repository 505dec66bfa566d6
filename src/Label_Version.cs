/*
 * Shows the string stored under the VERSION preference when the scene starts.
 */
using UnityEngine;

public class Label_Version : MonoBehaviour {
    public UILabel Label_This_Version;

    void Start () {
        Label_This_Version.text = "VERSION : " + PlayerPrefs.GetString("VERSION");
    }
}
