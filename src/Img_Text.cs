/*
 * Draws a non-negative integer with digit sprites. SetDamageText caps the value at 999999, and
 * SetTextData splits it into six decimal digits with the ones digit in NumberRender[0]. Only as
 * many renderers show as the number has digits.
 */
using UnityEngine;

public class Img_Text : MonoBehaviour 
{
    public SpriteRenderer[] NumberRender;
    public Sprite[] Sprite;
    

    /// <summary>
    /// Values of 1000000 and above are replaced with 999999, the most six digits show. Negative values give negative
    /// remainders, which throw on the Sprite index.
    /// </summary>
    public void  SetDamageText(int getnumb_)
    {

        int GetNumber = getnumb_;

        if (getnumb_ < 1000000)
        {
            GetNumber = getnumb_;
        }
        else
        {
            GetNumber = 999999;
        }

        SetTextData(GetNumber);

    }

    public void SetTextData(int GetNumber)
    {

        // For 1234, P7 through P2 are 4, 3, 2, 1, 0, 0. TextLenth is 4, so renderers 0–3 show 4,
        // 3, 2, 1 and renderers 4–5 stay hidden.
        int NumberP7 = GetNumber % 10;
        int NumberP6 = (GetNumber / 10) % 10;
        int NumberP5 = (GetNumber / 100) % 10;
        int NumberP4 = (GetNumber / 1000) % 10;
        int NumberP3 = (GetNumber / 10000) % 10;
        int NumberP2 = (GetNumber / 100000) % 10;

        // NumberRender needs at least six entries, and Sprite is indexed directly by the digit
        // value 0–9.
        for (int i = 0; i < NumberRender.Length; i++)
        {
            NumberRender[i].gameObject.SetActive(false);
        }

        int TextLenth = GetNumber.ToString().Length;

        for (int i = 0; i < TextLenth; i++)
        {
            NumberRender[i].gameObject.SetActive(true);            
        }

        NumberRender[0].sprite = Sprite[NumberP7];
        NumberRender[1].sprite = Sprite[NumberP6];
        NumberRender[2].sprite = Sprite[NumberP5];
        NumberRender[3].sprite = Sprite[NumberP4];
        NumberRender[4].sprite = Sprite[NumberP3];
        NumberRender[5].sprite = Sprite[NumberP2];
    }
}
