// The start: does the engine's part (loads the scene, runs the life cycle and the frames) and delivers the player's typed input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Method names the command loop refuses to invoke. The check uses the name of the resolved
    /// method, so it covers static and instance methods alike and stops the command on any
    /// component that has one.
    /// </summary>
    private static readonly string[] storeOnlyCalls = { "IAPS_Buy", "BuySuccess", "ProcessPurchase", "OnInitialized", "NoAdsPurchased", "GetCoins", "GetGems", "GiveRewardedCoins", "GiveRewardedGems" };

    public static void Main()
    {
        // The Application.quitting handler sets this flag, so the read loop stops after a quit
        // instead of waiting for more input.
        bool quit = false;
        Application.quitting += () => quit = true;
        // The scene is built before Engine.Load, and one frame runs before the first command is
        // read.
        Scene.Build();
        Engine.Load();
        Engine.Frame();
        string line;
        // The loop ends on a quit or at the end of input, when ReadLine returns null.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Each command is echoed so the output reads as a transcript of input and results.
            Console.WriteLine("> " + line);
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown inside an invoked method, so the inner
                // exception's message is printed when there is one. An error ends only the current
                // command, and the loop goes on.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Splitting drops empty entries, so runs of spaces collapse. The built-in words are wait,
    /// show, enter and exit, and any other first word is read as Object.Method followed by
    /// arguments. Example: "enter Player Roof" sends OnTriggerEnter to Roof with Player's Collider.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(words[1]));
                return;
            case "show":
                Show(Find(words[1]), "");
                return;
            case "enter":
            case "exit":
                // words[1] names the object that enters or leaves and words[2] names the object
                // that receives the trigger message.
                Find(words[2]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(words[1]).GetComponent<Collider>());
                Engine.Frame();
                return;
        }
        // A first word with no dot leaves no call[1], so the lookup below throws and the catch in
        // Main prints the error.
        string[] call = words[0].Split('.');
        object[] args = words.Skip(1).ToArray();
        GameObject target = Find(call[0]);
        // Components are tried in order, and the first one with a fitting method handles the
        // command.
        foreach (Component c in target.transform.GetComponents<Component>())
        {
            // A method fits when the argument count is at least its required parameters and at
            // most all its parameters. For example, "WizTimer.SetNewPrizeTime 5" fits the
            // one-parameter setter.
            MethodInfo method = c.GetType().GetMethods().FirstOrDefault(m => m.Name == call[1] && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && args.Length <= m.GetParameters().Length);
            if (method == null)
            {
                continue;
            }
            // A refusal ends the command at once, without trying later components.
            if (storeOnlyCalls.Contains(method.Name))
            {
                Console.WriteLine("refused: only the store answers " + method.Name);
                return;
            }
            ParameterInfo[] parameters = method.GetParameters();
            // Each given word is converted to its parameter's type, and any omitted trailing
            // optional parameter takes its declared default.
            object[] values = parameters.Select((p, i) => i < args.Length ? Convert((string)args[i], p.ParameterType) : p.DefaultValue).ToArray();
            object result = method.Invoke(method.IsStatic ? null : c, values);
            if (method.ReturnType != typeof(void))
            {
                // A result is printed only when the method returns a value.
                Console.WriteLine("-> " + result);
            }
            // One frame runs after each invoked method, just as after trigger messages.
            Engine.Frame();
            return;
        }
        // Reached when no component on the target has a fitting method.
        Console.WriteLine("no method " + words[0]);
    }

    private static GameObject Find(string name)
    {
        // When names repeat, the first object with the name wins. A missing name makes First
        // throw.
        return Engine.Objects.First(o => o.name == name);
    }

    /// <summary>
    /// Enum names are parsed case-insensitively, so "easy" gives Difficulty.EASY. For a component
    /// type, the word names an object and that object's component of the type is used. The word
    /// made of two quote characters stands for an empty string, since an empty word cannot survive
    /// the split.
    /// </summary>
    private static object Convert(string arg, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, arg, true);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(Find(arg), null);
        }
        // Vectors and colours are written as "x,y,z", so "0,1,0" gives (0, 1, 0). A colour built
        // from three values has alpha 1.
        float[] xyz = type == typeof(Vector3) || type == typeof(Color) ? arg.Split(',').Select(float.Parse).ToArray() : null;
        if (xyz != null)
        {
            return type == typeof(Color) ? new Color(xyz[0], xyz[1], xyz[2]) : new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        if (type == typeof(Material))
        {
            // A Material argument names an object, and that object's Renderer supplies its shared
            // material.
            return Find(arg).GetComponent<Renderer>().sharedMaterial;
        }
        return type == typeof(GameObject) ? Find(arg) : System.Convert.ChangeType(arg == "\"\"" ? "" : arg, type);
    }

    private static void Show(GameObject go, string indent)
    {
        UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Graphic graphic = go.GetComponent<UnityEngine.UI.Graphic>();
        // activeSelf reports the object's own flag, not its parents'. A Graphic's colour is
        // printed only when it differs from opaque white.
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + (text == null ? "" : ": " + text.text) + (graphic == null || graphic.color.Equals(new Color(1f, 1f, 1f)) ? "" : " " + graphic.color));
        foreach (Transform child in go.transform)
        {
            // Children are printed recursively, two more spaces in per level.
            Show(child.gameObject, indent + "  ");
        }
    }
}
