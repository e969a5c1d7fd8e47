/*
 * Shows one of five boat sprites on this Image, chosen by the static type that Start loads from
 * the saved boatType.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatUI : MonoBehaviour
{
    public Sprite boat1;
    public Sprite boat2;
    public Sprite boat3;
    public Sprite boat4;
    public Sprite boat5;
    /// <summary>
    /// Static, so other code can set it and then call ChagneSprite.
    /// </summary>
    public static int type = 1;
    private Image boat;

    // Start is called before the first frame update
    void Start()
    {
        boat = gameObject.GetComponent<Image>();
        // The saved boatType is read first, so the sprite shows the saved boat.
        type = PlayerPrefs.GetInt("boatType", 0);
        ChagneSprite();
    }

    public void ChagneSprite()
    {
        // Only 1 to 5 change the sprite; preserveAspect keeps each boat's proportions.
        switch (type)
        {
            case 1:
                boat.sprite = boat1;
                boat.preserveAspect = true;
                break;
            case 2:
                boat.sprite = boat2;
                boat.preserveAspect = true;
                break;
            case 3:
                boat.sprite = boat3;
                boat.preserveAspect = true;
                break;
            case 4:
                boat.sprite = boat4;
                boat.preserveAspect = true;
                break;
            case 5:
                boat.sprite = boat5;
                boat.preserveAspect = true;
                break;
        }
    }
}
