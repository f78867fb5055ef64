// The host for the Unity stand-in: builds the scenes (Scenes), then reads commands from standard
// input, one a line, and runs one frame after each, as the engine draws between a user's inputs.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Start has already built scene 0 and run its first frame. The show below prints the
        // objects before one more frame runs.
        Scenes.Start();
        Console.Write(Command("show"));
        string line;
        // Input ends at the end of the stream or on a line that reads quit once trimmed. Every
        // other line, even a blank one, is run as a command.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Command(line));
    }

    /// <summary>Runs one command and the frames after it, and returns what it has to say.</summary>
    public static string Command(string line)
    {
        // A blank line leaves w empty, so the switch gets null and falls to the unknown-command
        // case, which still runs a frame.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1, n = 1;
        string said = "";
        try
        {
            switch (w.FirstOrDefault())
            {
                case "click":
                    // With three or more words and a number last, that number picks the nth button
                    // of that name and is dropped from the name: click Row 2 gives name Row and n
                    // 2. A failed TryParse sets n to 0, and Skip(-1) skips nothing, so the first
                    // match is taken.
                    string name = Name(w, w.Length > 2 && int.TryParse(w[^1], out n) ? 1 : 0);
                    // Only active objects are searched, and same-named objects without a Button
                    // are passed over before the count.
                    Button b = Engine.All().Where(g => g.name == name).Select(g => g.GetComponent<Button>()).Where(x => x != null).Skip(n - 1).FirstOrDefault();
                    if (b == null) said = "no button " + name + "\n";
                    else if (!b.interactable) said = name + " is not interactable\n";
                    else b.onClick.Invoke();
                    break;
                case "frame":
                    if (w.Length > 1) frames = int.Parse(w[1]);
                    break;
                case "show":
                    said = Show();
                    break;
                case "touch":
                    // Step clears touches at its end, so a touch lasts only for the frame that
                    // follows.
                    Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[1]), 0) });
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
                    Input.mouseHeld = true;
                    break;
                case "release":
                    (Input.mouseHeld, Input.mouseUp) = (false, true);
                    break;
                case "tag":
                case "trigger":
                    // For tag, the last word is the tag and is left out of the name: tag Knight
                    // Bucket1 tags the object Knight.
                    string named = Name(w, w[0] == "tag" ? 1 : 0);
                    GameObject o = GameObject.Find(named);
                    if (o == null) said = "no object " + named + "\n";
                    else if (w[0] == "tag") o.tag = w[^1];
                    else o.SendMessage("OnTriggerEnter2D");
                    break;
                default:
                    said = "unknown command: " + line + "\n";
                    break;
            }
            // Frames follow every command that did not throw. An exception skips them, and one
            // thrown inside a frame skips the frames still left.
            for (int i = 0; i < frames; i++) Engine.Step();
        }
        catch (Exception e)
        {
            // The += keeps a message that was set before the throw.
            said += "error: " + e.Message + "\n";
        }
        return said;
    }

    /// <summary>The words after the command, less the last `drop` of them.</summary>
    static string Name(string[] w, int drop) => string.Join(" ", w.Skip(1).Take(w.Length - 1 - drop));

    /// <summary>Each active object's text, button, position, velocity and emission, where it has them.</summary>
    static string Show()
    {
        var sb = new StringBuilder();
        foreach (GameObject g in Engine.All())
        {
            string parts = "";
            Vector3 p = g.transform.position;
            if (g.GetComponent<Text>() is Text t) parts += " " + t.text;
            if (g.GetComponent<Button>() is Button b) parts += b.interactable ? " [button]" : " [button, not interactable]";
            // Positions at the origin are left out.
            if (p.x != 0 || p.y != 0 || p.z != 0) parts += " at " + p;
            if (g.GetComponent<Image>() is Image i) parts += " colour " + i.color;
            if (g.GetComponent<Rigidbody2D>() is Rigidbody2D r) parts += " velocity " + r.velocity;
            if (g.GetComponent<ParticleSystem>() is ParticleSystem s) parts += s.enableEmission ? " emitting" : " not emitting";
            // Objects with nothing to report get no line.
            if (parts != "") sb.AppendLine(g.name + ":" + parts);
        }
        return sb.ToString();
    }
}
