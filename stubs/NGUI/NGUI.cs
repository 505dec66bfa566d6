// Stand-in for the NGUI widgets the game uses: plain fields on MonoBehaviours, nothing is drawn.
// A button click is NGUI sending a message to its target; the host does that with SendMessage.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UI2DSprite : UIWidget
{
}

public class UISlider : MonoBehaviour
{
	public float value;
}
