/*
 * Holds dialogue sentences, edited as multi-line inspector text areas.
 */
using UnityEngine;

[System.Serializable]
public class Dialogues
{
    [TextArea(3, 10)]
    public string[] sentences;
}
