/*
 * Recolors this object's TextMesh while the mouse hovers over or leaves it, and on a left click
 * over it sets the click color and opens a fixed web address.
 */
using UnityEngine;

public class MouseOverTextMesh : MonoBehaviour
{
    public Color OnMouseOverColor = Color.yellow;
    public Color OnMouseClickColor = Color.red;
    public Color OnMouseExitColor = Color.white;

    private void OnMouseOver()
    {
        GetComponent<TextMesh>().color = OnMouseOverColor;

        if (Input.GetMouseButtonDown(0))
        {
            GetComponent<TextMesh>().color = OnMouseClickColor;
            Application.OpenURL("http://dorvarix.com");
        }
    }

    private void OnMouseExit()
    {
        GetComponent<TextMesh>().color = OnMouseExitColor;
    }
}
