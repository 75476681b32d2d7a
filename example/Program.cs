// The engine's part, which Unity plays for the script: it builds the scene and sends Start, then runs one
// frame for each line of standard input, whose numbers are the spectrum's first bins, and prints each cube.
using UnityEngine;

var host = Program.Scene();
for (string line; (line = Console.ReadLine()) != null;)
{
    Program.Frame(host, Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), float.Parse));
    foreach (var t in host.transform.children)
    {
        var s = t.localScale;
        var col = t.gameObject.GetComponent<Renderer>().material.color;
        Console.WriteLine($"{Time.time} {t.position.x} {s.x} {s.y} {s.z} {col.r} {col.g} {col.b}");
    }
}

public partial class Program
{
    public static GameObject Scene()
    {
        var host = new GameObject();
        var c = host.AddComponent<SpectrumController>();
        c.numObjects = 4;
        c.freqLimPercent = 0.001f; // two bins a cube
        c.scaleFactor = 100;
        c.smoothRate = 2;
        c.rDiv = 3;
        c.bDiv = 3;
        c.mat = new Material();
        host.SendMessage("Start");
        return host;
    }

    // One frame of 0.5 s: the listener hears the spectrum, then Update is sent.
    public static void Frame(GameObject host, params float[] spectrum)
    {
        Time.deltaTime = 0.5f;
        Time.time += Time.deltaTime;
        AudioListener.spectrum = spectrum;
        host.SendMessage("Update");
    }
}
