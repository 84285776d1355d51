// The engine's part of the game, played by this program since the Unity player can't be had here:
// it starts on the level scene, runs frames at a fixed step and plays the player's commands, and
// shows the screen as text since no renderer is written.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    // Long enough after each command for the animations to end.
    const float settleSeconds = 2.5f;

    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Clear();
        SceneManager.scenes["Level"] = Scenes.Level;
        SceneManager.scenes["Stage"] = Scenes.Stage;
        SceneManager.scenes["GamePlay"] = Scenes.GamePlay;
        SceneManager.LoadScene("Level");
        Run(settleSeconds);
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
            Engine.Frame();
    }

    // The n-th active object of that name (from 1) that passes the filter.
    public static GameObject Find(string name, int n = 1, Func<GameObject, bool> filter = null)
    {
        return Engine.Active().Where(g => g.name == name && (filter == null || filter(g))).Skip(n - 1).FirstOrDefault();
    }

    // Plays one command and returns what it prints.
    public static string Do(string command)
    {
        string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return "";
        switch (w[0])
        {
            case "click":
                GameObject holder = Find(w[1], w.Length > 3 ? int.Parse(w[3]) : 1, g => g.GetComponent<Button>()?.method == w[2]);
                if (!holder)
                    return "no active " + w[1] + " that calls " + w[2] + "\n";
                Engine.Tap(holder.GetComponent<Button>());
                break;
            case "drag":
                float[] p = w.Skip(1).Take(4).Select(float.Parse).ToArray();
                for (int i = 0; i <= 10; i++)
                    Engine.Pointer(new Vector2(p[0] + (p[2] - p[0]) * i / 10, p[1] + (p[3] - p[1]) * i / 10), true);
                Engine.Pointer(new Vector2(p[2], p[3]), false);
                break;
            case "key":
                Engine.Key(Enum.Parse<KeyCode>(w[1]));
                break;
            case "hover":
            case "unhover":
            case "move":
                GameObject target = Find(w[1]);
                if (!target)
                    return "no active " + w[1] + "\n";
                if (w[0] == "move")
                    target.transform.localPosition = new Vector2(float.Parse(w[2]), float.Parse(w[3]));
                else
                    Engine.Hover(target, w[0] == "hover");
                break;
            case "wait":
                Run(float.Parse(w[1]));
                break;
            case "show":
                return Show();
            default:
                return "unknown command: " + w[0] + "\n";
        }
        Run(settleSeconds);
        return "";
    }

    // Each active object: name, tag, screen position, scale, sprite, colour and text.
    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (GameObject g in Engine.Active())
        {
            for (Transform t = g.transform.parent; t; t = t.parent)
                screen.Append("  ");
            Vector2 at = Engine.ScreenPoint(g);
            screen.AppendFormat("{0}{1} at ({2:0}, {3:0}) scale {4:0.##}", g.name, g.tag == "Untagged" ? "" : " [" + g.tag + "]", at.x, at.y, g.transform.localScale.x);
            Sprite sprite = g.GetComponent<SpriteRenderer>()?.sprite ?? g.GetComponent<Image>()?.sprite;
            if (sprite)
                screen.Append(" sprite '" + sprite.name + "'");
            Graphic graphic = g.GetComponent<Graphic>();
            if (graphic && !graphic.color.Equals(Color.white))
                screen.Append(" color " + graphic.color);
            if (g.GetComponent<Text>())
                screen.Append(" text '" + g.GetComponent<Text>().text + "'");
            if (g.GetComponent<Button>() && !g.GetComponent<Button>().interactable)
                screen.Append(" (not interactable)");
            screen.AppendLine();
        }
        return screen.ToString();
    }
}
