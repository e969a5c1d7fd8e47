/*
 * Each frame, sets the camera zoom from a slider and rotates the camera so that either north or
 * the parent's course is up.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamaraScript : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    public Slider cameraSlider;
    private float zoomFactor;
    /// <summary>
    /// Exactly one of northUp and courseUp is true after Start.
    /// </summary>
    private bool northUp;
    private bool courseUp;
    // Start is called before the first frame update
    void Start()
    {
        courseUp = false;
        northUp = true;
        zoomFactor = 1;
    }

    // Update is called once per frame
    void Update()
    {
        zoomFactor = cameraSlider.GetComponent<Slider>().value;
        // Slider value 0 gives size 5, and 1 gives 10.
        gameObject.GetComponent<Camera>().orthographicSize = 5 * (zoomFactor + 1);
        if (northUp)
        {
            // Counter-rotating by Movement.rotation keeps the view fixed to north.
            gameObject.transform.rotation = Quaternion.Euler(0, 0, -Movement.rotation);
        }
        else if (courseUp)
        {
            gameObject.transform.rotation = gameObject.transform.parent.rotation;
        }
        

    }

    /// <summary>
    /// Swaps between the two modes.
    /// </summary>
    public void changeOrientation()
    {
        if(courseUp == true)
        {

            courseUp = false;
            northUp = true;
        }
        else if(northUp == true)
        {
            courseUp = true;
            northUp = false;
        }
    }
}
