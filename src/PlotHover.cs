using UnityEngine;

/// <summary>
/// Tints a plot's sprite while the mouse is over it and restores the original colour on exit.
/// </summary>
public class PlotHover : MonoBehaviour
{
    [SerializeField] SpriteRenderer sr;
    [SerializeField] Color hoverColor;
    Color startColor;
    // Start is called before the first frame update
    void Start()
    {
        startColor = sr.color;
    }

    private void OnMouseEnter()
    {
        sr.color = hoverColor;
    }

    private void OnMouseExit()
    {
        sr.color = startColor;
    }
}
