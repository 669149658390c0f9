using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The start: does the engine's part for the scripts, from typed lines (see README).
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1] : "";
            if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Engine.Run(seconds);
            }
            else if (words[0] == "click")
            {
                if (!Click(arg))
                {
                    Console.WriteLine("no active, interactable button named " + arg);
                }
            }
            else if (line.Trim() == "key escape")
            {
                Engine.Press(KeyCode.Escape);
                Engine.Step(Engine.frame);
            }
            else if (words[0] == "pause" || words[0] == "resume")
            {
                Engine.Broadcast("OnApplicationPause", words[0] == "pause");
            }
            else if (words[0] == "show")
            {
                Show();
            }
            else if (words[0] == "quit")
            {
                break;
            }
            else
            {
                Console.WriteLine("commands: wait S, click NAME, key escape, pause, resume, show, quit");
            }
        }
    }

    public static bool Click(string name)
    {
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && b.interactable);
        if (button != null)
        {
            Engine.Guard(button.onClick.Invoke);
        }
        return button != null;
    }

    static void Show()
    {
        foreach (Component c in Object.FindObjectsOfType<Component>())
        {
            if (c is Text text && text.text != "")
            {
                Console.WriteLine("  " + c.name + ": " + text.text.Replace("\n", " | "));
            }
            else if (c is Slider slider)
            {
                Console.WriteLine("  " + c.name + ": " + slider.value + " / " + slider.maxValue);
            }
            else if (c is Image image && image.type == Image.Type.Filled)
            {
                Console.WriteLine("  " + c.name + ": " + image.fillAmount.ToString("0.00"));
            }
        }
    }
}
