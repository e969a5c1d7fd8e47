using UnityEngine;

public class ChallangesButtons : MonoBehaviour
{
    private string challange;
    private SceneTransition st;
    // Start is called before the first frame update
    void Start()
    {
        st = new SceneTransition();
    }

   /// <summary>
   /// Only logs; nothing is launched.
   /// </summary>
   public void LaunchChallange()
    {
        Debug.Log("You need to unlock this feature first");

    }
}
