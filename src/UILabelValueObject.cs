/*
 * Shows or hides a label and value text pair together, remembering the state in Visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILabelValueObject : MonoBehaviour
{
    public Text Label;
    public Text Value;

    public bool Visible { get; private set; }

    public void Hide()
    {
        Visible = false;
        UpdateVisibility();
    }

    public void Show()
    {
        Visible = true;
        UpdateVisibility();
    }

    /// <summary>
    /// Both Text objects' game objects follow the one flag, so neither shows without the other.
    /// </summary>
    private void UpdateVisibility()
    {
        Label.gameObject.SetActive(Visible);
        Value.gameObject.SetActive(Visible);
    }
}
