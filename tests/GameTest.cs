using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine stand-in is one game at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts the game as the example does, in a save folder of its own, and reads what it prints
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Kept so that Dispose can give the console back.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// A fresh folder per test keeps the saves of one test out of the next.
    /// </summary>
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "casesimulator-test-" + Guid.NewGuid());

    protected GameTest()
    {
        // Redirected before the game starts, so that its start-up output is caught too.
        Console.SetOut(output);
        Game.Start(Folder);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Folder, true);
    }

    protected string Output => output.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Command(command);
        }
    }

    protected static GameObject Find(string path) => GameObject.Find(path);
    protected static string Text(string path) => Find(path).GetComponent<Text>().text;
    /// <summary>
    /// Null when no such object exists, which the tests assert on.
    /// </summary>
    protected static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();

    /// <summary>
    /// Reading a file that was never written throws.
    /// </summary>
    protected List<ItemAddParam> Prizes(string file) =>
        JsonConvert.DeserializeObject<List<ItemAddParam>>(File.ReadAllText(Path.Combine(Folder, file)));

    protected void WritePrizes(int file, params ItemAddParam[] prizes) =>
        File.WriteAllText(Path.Combine(Folder, file + ".gd"), JsonConvert.SerializeObject(prizes));

    // the tags of the prizes that the pointer overlaps once the strip has stopped
    protected static string[] UnderPointer()
    {
        Collider2D pointer = Find("ukazat").GetComponent<Collider2D>();
        // Two boxes overlap on x when their centres are closer than half their summed widths:
        // widths 2 and 0.5 overlap within 1.25.
        return Find("Strip").transform.Cast<Transform>()
            .Where(p => Math.Abs(p.position.x - pointer.transform.position.x) < (p.GetComponent<Collider2D>().size.x + pointer.size.x) / 2)
            .Select(p => p.tag).ToArray();
    }
}
