// The start: plays the Unity engine's part that no script holds. It creates the first scene's objects
// ("Main Camera" and "GameManager"), registers the scene 2 prefab, and runs frames at 30 a second,
// delivering touches, key presses and NGUI button presses read from standard input.
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

public class Host
{
    public const float FRAME = 1f / 30f;
    // Tests step frames without waiting for the clock.
    public bool paced = true;

    public Host()
    {
        Engine.Reset();
        var size = Environment.GetEnvironmentVariable("HIDEOUT_SCREEN")?.Split('x');
        if (size?.Length == 2)
        {
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
        }
        Resources.Register(new Prefab("Scenes/scene2", Scene2.Build));
        Engine.Build(() =>
        {
            var camera = new GameObject("Main Camera");
            camera.transform.position = new Vector3(0, 0, -100);
            camera.AddComponent<MainCamera>().c = camera.AddComponent<Camera>();
            camera.AddComponent<Animation>().AddClip("qwake", 3f);
            return camera;
        });
        Engine.Build(() => new GameObject("GameManager").AddComponent<GameManager>().gameObject);
        // The first frame starts the GameManager, which builds scene 2; the second starts the scene.
        Engine.Step(FRAME);
        Engine.Step(FRAME);
    }

    public void Wait(float seconds)
    {
        var clock = Stopwatch.StartNew();
        for (int i = 1; i <= Math.Round(seconds / FRAME) && !Engine.quit; i++)
        {
            Engine.Step(FRAME);
            if (paced && clock.Elapsed.TotalSeconds < i * FRAME)
                Thread.Sleep(TimeSpan.FromSeconds(i * FRAME - clock.Elapsed.TotalSeconds));
        }
    }

    // A finger down on one frame and up on the next, at a screen point (origin bottom left).
    public void Tap(float x, float y)
    {
        Engine.Touch(new Vector3(x, y), true);
        Engine.Step(FRAME);
        Engine.Touch(new Vector3(x, y), false);
        Engine.Step(FRAME);
    }

    // Clicks an active NGUI button; false when no such button is on screen.
    public bool Press(string name)
    {
        var button = GameObject.Find(name)?.GetComponent<UIButton>();
        button?.OnClick();
        Engine.Step(FRAME);
        return button != null;
    }

    public void Key(string name)
    {
        Engine.KeyUp(name);
        Engine.Step(FRAME);
    }

    // What the screen would show: each active object with its sprite's clip, its texture, its UI sprite
    // or slider value and its screen point, and what each AudioSource plays.
    public string Show()
    {
        var text = new StringBuilder();
        foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            var parts = new[]
            {
                go.GetComponent<SsSprite>()?.Animation?.name,
                go.renderer?.material.mainTexture?.name,
                go.GetComponent<UISprite>()?.spriteName,
                go.GetComponent<UISlider>() is UISlider slider ? "slider " + slider.sliderValue.ToString("0.00") : null,
                go.GetComponent<UIButton>() is UIButton button && !button.isEnabled ? "disabled" : null,
                go.animation?.playing is string clip ? "playing " + clip : null,
                go.GetComponent<ParticleSystem>()?.isPlaying == true ? "particles" : null,
                go.GetComponent<Collider>() != null ? "touch" : null,
            }.Where(p => p != null).ToList();
            var audio = go.GetComponent<AudioSource>();
            if (audio != null)
                parts.Add("audio " + (audio.isPlaying ? audio.clip.name + (audio.loop ? " (loop)" : "") : "silent")
                          + (audio.lastOneShot != null ? ", last one-shot " + audio.lastOneShot.name : ""));
            if (parts.Count == 0) continue;
            var point = Camera.main.WorldToScreenPoint(go.transform.position);
            text.AppendLine($"{go.name} at {point}: {string.Join(", ", parts)}");
        }
        return text.ToString();
    }

    // Ends the program as the engine would: every object is destroyed and OnDestroy runs.
    public void Stop() { Engine.Reset(); }

    public static void Main()
    {
        var host = new Host();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            if (word[0] == "wait" && word.Length == 2) host.Wait(float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture));
            else if (word[0] == "tap" && word.Length == 3) host.Tap(float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(word[2], System.Globalization.CultureInfo.InvariantCulture));
            else if (word[0] == "press" && word.Length == 2)
            {
                if (!host.Press(word[1])) Console.WriteLine("no button " + word[1] + " on screen");
            }
            else if (word[0] == "key" && word.Length == 2) host.Key(word[1]);
            else if (word[0] == "show") Console.Write(host.Show());
            else Console.WriteLine("commands: wait S | tap X Y | press NAME | key NAME | show");
        }
        host.Stop();
    }
}
