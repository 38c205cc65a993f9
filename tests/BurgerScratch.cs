using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
public class BurgerScratch : GameTest
{
    [Fact]
    public void Scratch()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("TutorialHC", 1);
        Host.Start(); Host.Wait(5);
        var w = new StringWriter();
        var pre = Resources.Load<GameObject>("Prefab/Customer0");
        w.WriteLine("prefab bubble: " + pre.GetComponentInChildren<StatusObject>(true).BubbleEffect + " pool " + pre.GetComponentInChildren<StatusObject>(true).TimeLest);
        foreach (var so in Object.FindObjectsOfType<StatusObject>()) w.WriteLine("live " + so.name + " " + so.BubbleEffect + " " + so.TimeLest+ " " + so.ObjCustomer);
        foreach (var line in File.ReadAllLines("/tmp/scratch-cmds.txt"))
        {
            if (line.StartsWith("tap ")) { var p = line.Split(' '); try { w.WriteLine(line + " -> " + Host.Tap(p[1], p.Skip(2).ToArray())); } catch (System.Exception e) { w.WriteLine(line + " !! " + e); } }
            else w.WriteLine(line + " -> " + Run(line));
        }
        w.WriteLine(string.Join("\n", Log.Where(l => l.StartsWith("Exc") || l.StartsWith("error")).Distinct()));
        File.WriteAllText("/tmp/burger-diag.txt", w.ToString());
    }
}
