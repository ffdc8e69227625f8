// The start: loads the game's scenes and plays one frame for each line of standard input, as the
// engine would. The README lists the input lines.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

Engine.sceneMaker = scene =>
{
    Console.WriteLine("scene " + scene);
    Scenes.Make(scene);
};
Engine.Load("MainMenu");

for (string line; (line = Console.ReadLine()) != null;)
{
    // "*N" at the end stands for N such frames
    var repeat = Regex.Match(line, @"^(.*)\*(\d+)$");
    int frames = repeat.Success ? int.Parse(repeat.Groups[2].Value) : 1;
    if (repeat.Success) line = repeat.Groups[1].Value;
    for (int i = 0; i < frames; i++)
    {
        if (line.StartsWith("click "))
            Engine.objects.FirstOrDefault(o => o.name == "Menu")?.SendMessage(line.Substring(6).Trim());
        Engine.Frame(line.StartsWith("click ") ? [] : line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (Application.quitRequested)
        {
            Console.WriteLine("quit");
            return;
        }
    }
}

// each active object: name, position, the public int and bool fields of its scripts, the profile shown
foreach (var gameObject in Engine.objects.Where(o => o.activeInHierarchy))
{
    var fields = gameObject.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(Player).Assembly)
        .SelectMany(s => s.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(bool)).Select(f => $" {f.Name}={f.GetValue(s)}"));
    var volume = gameObject.GetComponent<PostProcessVolume>();
    var position = gameObject.transform.position;
    Console.WriteLine($"{gameObject.name} {position.x:0.##} {position.y:0.##}{string.Concat(fields)}{(volume ? " profile=" + volume.profile?.name : "")}");
}
