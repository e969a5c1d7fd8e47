/*
 * Drives three drawer animators so that at most one drawer is open at a time. Each toggle closes
 * its own drawer if it is open. Otherwise it first sends "close" to whichever other drawer its
 * flag marks open, then opens its own. The three flags are the only record of drawer state, and
 * nothing reads state back from the animators.
 */
using UnityEngine;

public class ModeDrawerManager : MonoBehaviour
{
    public Animator drawerTop, drawerMiddle, drawerBottom;
    /// <summary>
    /// All three start false, which matches drawers that begin closed.
    /// </summary>
    private bool topDrawerOpen = false, middleDrawerOpen = false, bottomDrawerOpen = false;

    public void toggleTop()
    {
        if (topDrawerOpen == true)
        {
            topDrawerOpen = false;
            drawerTop.SetTrigger("close");
            
        }
        else
        {
            // Closing the others first keeps the one-open rule. For example, with the bottom
            // drawer open, toggleTop sends "close" to the bottom drawer and then "open" to the top
            // one.
            if (middleDrawerOpen == true)
            {
                drawerMiddle.SetTrigger("close");
                middleDrawerOpen = false;
                
            }
            if (bottomDrawerOpen == true)
            {
                drawerBottom.SetTrigger("close");
                bottomDrawerOpen = false;
                
            }

            topDrawerOpen = true;
            drawerTop.SetTrigger("open");
            
        }

        // Prints the three flags run together, e.g. "TrueFalseFalse" after the top drawer opens.
        Debug.Log(topDrawerOpen + "" + middleDrawerOpen + "" + bottomDrawerOpen);
    }

    

    public void toggleMiddle()
    {
        if (middleDrawerOpen == true)
        {
            middleDrawerOpen = false;
            drawerMiddle.SetTrigger("close");

        }
        else
        {
            if (topDrawerOpen == true)
            {
                drawerTop.SetTrigger("close");
                topDrawerOpen = false;
                
            }
            if (bottomDrawerOpen == true)
            {
                drawerBottom.SetTrigger("close");
                bottomDrawerOpen = false;
                
            }

            middleDrawerOpen = true;
            drawerMiddle.SetTrigger("open");
            
        }

        Debug.Log(topDrawerOpen + "" + middleDrawerOpen + "" + bottomDrawerOpen);
    }

    public void toggleBottom()
    {
        if (bottomDrawerOpen == true)
        {
            bottomDrawerOpen = false;
            drawerBottom.SetTrigger("close");

        }
        else
        {
            if (topDrawerOpen == true)
            {
                drawerTop.SetTrigger("close");
                topDrawerOpen = false;
                
            }
            if (middleDrawerOpen == true)
            {
                drawerMiddle.SetTrigger("close");
                middleDrawerOpen = false;
                
            }

            bottomDrawerOpen = true;
            drawerBottom.SetTrigger("open");
            
        }

        Debug.Log(topDrawerOpen + "" + middleDrawerOpen + "" + bottomDrawerOpen);
    }
}
