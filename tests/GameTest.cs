/*
 * Boots the game for each test from empty PlayerPrefs and reset statics, capturing everything
 * printed. Tests drive it with Program.Execute commands, find objects by slash-separated name
 * paths and read only the output that is new since the last Said call. Dispose removes any server
 * settings file a test wrote and fails the test if the output held "Exception in". Parallel runs
 * are off because the statics and the console are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game from empty PlayerPrefs, as example/ does, and reads what it printed.
public abstract class GameTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private int mark;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        NetworkManagerWiz.offlineMode = false;
        ShareSnapshot.highestRank = 1000;
        MenuMatchOverMP.coinsCollected = 0;
        MenusManager.lastMenu = MenuType.COUNT;
        com.elnolio.lysq.game.mi.PayManager.answerPaid = false;
        // Output is redirected before Start, so boot messages are captured too.
        Console.SetOut(output);
        Start();
    }

    protected void Start()
    {
        Scene.Build();
        Engine.Load();
        Engine.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    /// <summary>
    /// With 50 characters printed and mark at 30, this returns the last 20 and moves mark to 50.
    /// </summary>
    protected string Said()
    {
        string all = output.ToString();
        string said = all.Substring(mark);
        mark = all.Length;
        return said;
    }

    protected static Product[] MakeStore()
    {
        Product[] products = typeof(Purchaser).GetFields().Where(f => f.Name.StartsWith("kProductID")).Select(f => new Product((string)f.GetValue(null), "$1")).ToArray();
        Purchaser.Instance().OnInitialized(new Store(products), new Store());
        return products;
    }

    /// <summary>
    /// The first segment may match any object by name, later ones only direct children; First
    /// throws when a name is missing.
    /// </summary>
    protected static GameObject Obj(string path)
    {
        string[] names = path.Split('/');
        GameObject go = Engine.Objects.First(o => o.name == names[0]);
        foreach (string name in names.Skip(1))
        {
            go = go.transform.Cast<Transform>().First(t => t.name == name).gameObject;
        }
        return go;
    }

    protected static bool Active(string path)
    {
        return Obj(path).activeSelf;
    }

    protected static string Text(string path)
    {
        return Obj(path).GetComponent<Text>().text;
    }

    public void Dispose()
    {
        File.Delete("ServerSideSettings.json");
        Assert.DoesNotContain("Exception in", output.ToString());
    }
}
