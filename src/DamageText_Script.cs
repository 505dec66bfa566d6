/*
 * Writes an integer damage value as text into the assigned TextMesh.
 */
using UnityEngine;

public class DamageText_Script : MonoBehaviour 
{
    public TextMesh Label_DamageTextLabel;

    void SetDamageText(int Damage_int)
    {
        Label_DamageTextLabel.text = string.Empty + Damage_int;
    }
}
