using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The start: does the engine's part. Loads menuScene, then reads the player's input from standard
/// input, one command a line, until its end; "#" starts a comment.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("menuScene");
        Run("wait 0.04");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Runs one command: click, press, drag, release, slide, tap, wait or show.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "wait")
        {
            for (int i = 0; i < Math.Round(Number(words[1]) / 0.02f); i++) Frame();
            return;
        }
        if (words.Length < 2)
        {
            Console.WriteLine("no such command: " + line);
            return;
        }
        var target = words[0] == "show" ? Engine.objects.Where(o => o.name == words[1]).OrderBy(o => !o.acting).FirstOrDefault() : GameObject.Find(words[1]);
        if (target == null)
        {
            Console.WriteLine("no such object: " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "click":
                Click(target, words[2], words.Length > 3 ? words[3] : null);
                break;
            case "press":
            case "drag":
            case "release":
                var trigger = target.GetComponent<EventTrigger>();
                var pointer = new PointerEventData { position = new Vector2(Number(words[2]), Number(words[3])) };
                if (trigger == null) Console.WriteLine("no such trigger: " + words[1]);
                else if (words[0] == "press") trigger.OnPointerDown(pointer);
                else if (words[0] == "drag") trigger.OnDrag(pointer);
                else trigger.OnPointerUp(pointer);
                break;
            case "slide":
                target.GetComponent<Slider>().value = Number(words[2]);
                break;
            case "tap":
                target.SendMessage("OnMouseDown");
                break;
            case "show":
                Console.WriteLine(target.name + (target.acting ? " (active): " : " (inactive): ")
                    + (target.GetComponent<Text>()?.text ?? target.GetComponent<TMP_Text>()?.text ?? target.GetComponent<Image>()?.sprite?.name));
                break;
            default:
                Console.WriteLine("no such command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Runs one frame of 0.02 s, then plays the curtain's clip event: when its animator holds
    /// fadeOut, the fade is over.
    /// </summary>
    public static void Frame()
    {
        Engine.Frame(0.02f);
        var curtain = GameObject.Find("Curtain");
        var animator = curtain?.GetComponent<Animator>();
        if (animator != null && animator.GetBool("fadeOut"))
        {
            animator.ResetTrigger("fadeOut");
            curtain.SendMessage("OnFadeComplete");
        }
    }

    /// <summary>
    /// Calls the public METHOD, with no argument or one string, int or float, on the component
    /// that has it.
    /// </summary>
    static void Click(GameObject target, string methodName, string argument)
    {
        int count = argument == null ? 0 : 1;
        foreach (var component in target.components)
        {
            var method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
            if (method == null) continue;
            var arguments = count == 0 ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                method.Invoke(component, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine("exception in " + target.name + "." + methodName + ": " + e.InnerException);
            }
            return;
        }
        Console.WriteLine("no such method: " + target.name + " " + methodName);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
