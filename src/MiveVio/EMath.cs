using UnityEngine;

namespace MiveVio
{
    /// <summary>
    /// Stateless helpers, but the methods are instance methods, so callers need an EMath object.
    /// </summary>
    public class EMath
    {
        //---------------------------------CHECK BOOLEAN
        //If the value is 1, returns true. Any other value returns false.
        //Quick way of getting a boolean value from a standard int.
        public bool checkBoolean(int value)
        {
            if (value == 1)
                return true;
            else
                return false;
        }
        //------------------------------------chase value
        //Chases a float value at a speed of 1 unit per second.
        public float chaseValue(float value, float current)
        {
            // Values within Approximately's tiny tolerance count as reached and are returned
            // unchanged.
            if (Mathf.Approximately(current, value))
            {
                //do nothing. values are reached.
            }
            else if (current < value)
            {
                // The step stops at the value, e.g. chasing 1 from 0.99 with deltaTime 0.02 gives
                // 1.
                current = Mathf.Min(current + 1 * Time.deltaTime, value);
            }
            else if (current > value)
            {
                current = Mathf.Max(current - 1 * Time.deltaTime, value);
            }

            return current;
        }

        //Chases a float value at a variable speed
        public float chaseValue(float value, float current, float speed)
        {
            // speed is in units per second; a negative speed moves current away from value.
            if (Mathf.Approximately(current, value))
            {
                //do nothing. values are reached.
            }
            else if (current < value)
            {
                current = Mathf.Min(current + speed * Time.deltaTime, value);
            }
            else if (current > value)
            {
                current = Mathf.Max(current - speed * Time.deltaTime, value);
            }

            return current;
        }
    }
}
