/*
 * Runs one game per test. The constructor writes the prefs into a fresh temp folder, points
 * HIDEOUT_DATA at it, sets the culture and screen size, captures the console and starts an unpaced
 * Host. The helpers read the scene and the saved prefs, and Dispose undoes all of it. Because
 * these settings are process-wide, parallel tests are disabled.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the game through the host, unpaced, in its own data folder with the given saved prefs.
public sealed class Play : IDisposable
{
    public readonly Host host;
    public readonly StringWriter output = new StringWriter();
    /// <summary>
    /// A new folder per run, so saved prefs never carry over between tests.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "hideout-test-" + Guid.NewGuid());
    readonly TextWriter console = Console.Out;

    public Play(string prefs = ".INITGAME=1", string culture = "en-US", int width = 640, int height = 960)
    {
        Directory.CreateDirectory(dir);
        // Spaces become newlines, giving one key=value per line.
        File.WriteAllText(Path.Combine(dir, "prefs.txt"), prefs.Replace(' ', '\n'));
        Environment.SetEnvironmentVariable("HIDEOUT_DATA", dir);
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Screen.width = width;
        Screen.height = height;
        // Captures what the game writes, including the activity calls the tests read.
        Console.SetOut(output);
        host = new Host { paced = false };
    }

    public S2Manager s2m => (S2Manager)GameObject.Find("scene2").GetComponent(typeof(S2Manager));

    public static GameObject Obj(string name) => GameObject.Find(name);

    public static string Texture(string name) => Obj(name).renderer.material.mainTexture?.name;

    public static string Clip(SsSprite sprite) => sprite.Animation?.name;

    /// <summary>
    /// Matching on key plus "=" keeps .F_EVENT_DONE1 from matching .F_EVENT_DONE10. A missing key
    /// gives null.
    /// </summary>
    public string Saved(string key) => File.ReadAllLines(Path.Combine(dir, "prefs.txt"))
        .FirstOrDefault(l => l.StartsWith(key + "="))?.Substring(key.Length + 1);

    public void TapOn(string name)
    {
        var point = Camera.main.WorldToScreenPoint(Obj(name).transform.position);
        host.Tap(point.x, point.y);
    }

    // Steps up to a limit until the condition holds.
    public void WaitFor(Func<bool> condition, float seconds)
    {
        // Steps one second at a time, so a limit of 10 allows at most 10 waits. The final assert
        // fails the test if the condition never held.
        for (float t = 0; t < seconds && !condition(); t += 1) host.Wait(1);
        Assert.True(condition());
    }

    public void Dispose()
    {
        host.Stop();
        Console.SetOut(console);
        Directory.Delete(dir, true);
    }
}
