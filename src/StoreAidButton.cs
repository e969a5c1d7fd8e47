using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on each shop button, whose GameObject is named after its item, which is also the item's
/// PlayerPrefs key. Shows on the button's label the entry of states for the saved value.
/// </summary>
public class StoreAidButton : MonoBehaviour
{
    public Text label;
    /// <summary>
    /// One entry per saved value, set per button in the Inspector, e.g. price, OWNED, SELECTED.
    /// </summary>
    public string[] states;

    void Start()
    {
        // Shows the saved state as soon as the shop loads.
        Revitalise();
    }

    public void Revitalise()
    {
        label.text = states[PlayerPrefs.GetInt(gameObject.name, 0)];
    }
}
