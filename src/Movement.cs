/*
 * Moves and turns the boat each frame from the engine slider and the steering wheel, scaled by
 * PlayerLogic's time multiplier. SpeedCalculation derives the rudder angle and the forward and
 * sideways speed. Move and Turn apply them to the transform, and setTags marks which hull side is
 * lethal. The public static engineState also sets PlayerLogic's fuel burn.
 */
using UnityEngine;
using UnityEngine.UI;
using MiveVio;

public class Movement : MonoBehaviour
{
    EMath emath;
    public static float timeMultiplier;

    public Animator animator;
    public GameObject leftSide;
    public GameObject rightSide;

    public ParticleSystem myParticleSystem;
    ParticleSystem.EmissionModule emissionModule;

    float rudderOrder, rudderSpeed = 15f;
    public float rudder, speedAspect = 8f, proportion;

    public static float engineState;
    private float engineAspect;
    float speedForward, speedTranverse, speed;

    public static float rotation;

    public Slider engineSlider;
    // Start is called before the first frame update
    void Start()
    {
        emath = new EMath();
        timeMultiplier = 1;

        myParticleSystem = GetComponent<ParticleSystem>();
        emissionModule = myParticleSystem.emission;
        speedForward = 0;
        speedTranverse = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timeMultiplier = PlayerLogic.timeMultiplier;
        SpeedCalculation(timeMultiplier);

        Move(timeMultiplier);
        Turn(timeMultiplier);
        setTags();

        // This is the z component of the rotation quaternion, not an angle in degrees.
        rotation = gameObject.transform.rotation.z;

        emissionModule.rateOverTime = (int)(80 - 55 * Mathf.Abs(rudderOrder)) * (Mathf.Abs(engineState) / (7));
    }

    void SpeedCalculation(float timeMultiplier)
    {
        engineState = engineSlider.value - 3;
        if (!Mathf.Approximately(engineState, engineAspect))
        {
            engineAspect = emath.chaseValue(engineState, engineAspect, 5);
        }

        speedAspect = emath.chaseValue(engineState, speedAspect, 3 + Mathf.Abs(engineState - 3));

        rudderOrder = -SteeringWheel.GetNormalizedValue();
        rudder += Mathf.Sign(rudderOrder) * rudderSpeed * Time.deltaTime * timeMultiplier;
        // The rudder moves 15 per second times timeMultiplier toward the wheel's side. It is
        // clamped to 35 times the wheel's magnitude, so a centred wheel holds it at 0.
        rudder = Mathf.Clamp(rudder, -35f * (Mathf.Abs(rudderOrder)), 35f * (Mathf.Abs(rudderOrder)));

        // Both operands are ints, so the ratio is 0 below capacity and at least 1 at capacity.
        // Speed is therefore 1.2 times speedAspect, dropping to 0.6 times when full.
        speed = (1.2f - 0.6f * Mathf.Clamp(PlayerLogic.passangers / (PlayerPrefs.GetInt("Capacity", 1) * 4), 0, 1)) * speedAspect;

        // Dividing by 57.3 turns degrees into radians. At full lock, forward speed is cos 45° ≈
        // 0.71 of speed and sideways speed is sin 30° = 0.5 of speed.
        speedForward = speed * Mathf.Cos(rudderOrder * 45 / 57.3f);
        speedTranverse = speed * Mathf.Sin(rudderOrder * 30 / 57.3f);

    }
    void Move(float timeMultiplier)
    {

        gameObject.transform.Translate(speedTranverse * Time.deltaTime * timeMultiplier, speedForward * Time.deltaTime * timeMultiplier, 0);

    }
    void Turn(float timeMultiplier)
    {
        // Turn rate in degrees per second is 2·rudder·(1 + wheel²); e.g. rudder 20 at full lock
        // turns 80 a second.
        gameObject.transform.Rotate(0, 0, 2 * rudder * (1 + SteeringWheel.GetNormalizedValue() * SteeringWheel.GetNormalizedValue()) * Time.deltaTime * timeMultiplier);
        animator.SetFloat("turning", SteeringWheel.GetNormalizedValue());

    }

    void setTags()
    {
        if (PlayerLogic.invincibleTimer > 0)
        {
            leftSide.tag = "Lethal";
            rightSide.tag = "Lethal";
        }
        else if (SteeringWheel.GetNormalizedValue() > 0.3)
        {
            leftSide.tag = "Lethal";
            rightSide.tag = "Player";
        }
        else if (SteeringWheel.GetNormalizedValue() < -0.3)
        {
            rightSide.tag = "Lethal";
            leftSide.tag = "Player";
        }
        else
        {
            rightSide.tag = "Player";
            leftSide.tag = "Player";
        }
    }
}
