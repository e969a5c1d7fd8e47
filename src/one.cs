/*
 * Clicking this object's collider clears TutorialManager.one.
 */
using UnityEngine;

public class one : MonoBehaviour
{
    private void OnMouseDown()
    {
        TutorialManager.one = false;
    }
}
