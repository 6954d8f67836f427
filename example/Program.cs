// The start: the host's part for the stand-in engine in stubs/. Each line of standard input names
// what is held for a frame (key codes, the gamepad's buttons, axes as Vertical=-1, the mouse as
// Mouse0@X,Y) with an optional count of frames; `wait N` holds nothing for N frames, `call NAME`
// clicks a UI button, `look` also lists the shown sprites and the camera. After each line it
// prints the scene, the GUI labels of the last frame and the shown texts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.isWebPlayer = args.Contains("--web");
        int data = Array.IndexOf(args, "--data");
        if (data >= 0) Application.persistentDataPath = args[data + 1];
        Scenes.Register();
        Engine.Load("TitleScreen");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool look = words.SequenceEqual(new[] { "look" });
            if (words.Length == 2 && words[0] == "call") Engine.Call(words[1]);
            else if (!look)
            {
                int frames = 1;
                if (words.Length > 0 && int.TryParse(words[^1], out frames)) words = words[..^1];
                else frames = 1;
                Input.Hold(words.Where(w => w != "wait").ToArray());
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
            }
            Show(look);
        }
    }

    static void Show(bool look)
    {
        Console.WriteLine("[" + Engine.scene + "]");
        foreach (string label in Engine.labels) Console.WriteLine("  " + label.Replace("\n", " / "));
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            GUIText guiText = go.GetComponent<GUIText>();
            Text text = go.GetComponent<Text>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (guiText && guiText.enabled) Console.WriteLine("  " + go.name + ": " + guiText.text);
            if (text && text.enabled) Console.WriteLine("  " + go.name + ": " + text.text?.Replace("\n", " / "));
            if (look && sprite && sprite.enabled && sprite.sprite) Console.WriteLine("  sprite " + go.name + " (" + sprite.sprite.name + ") at " + go.transform.position);
        }
        if (look && Camera.main) Console.WriteLine("  camera at " + Camera.main.transform.position + " turned " + Camera.main.transform.rotation);
    }
}
