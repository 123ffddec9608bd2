// Plays the game and the mod loader for the mod: loads it on a new game, then runs one frame per argument,
// with the rear tinted windows "fitted" or "removed".
using System;
using System.Linq;
using MSCLoader;
using UnityEngine;
using UnityEngine.SceneManagement;

AllTinted.AllTinted mod = new AllTinted.AllTinted();
mod.ModSetup();
Console.WriteLine($"{mod.Name} {mod.Version} by {mod.Author}");
mod.Run(Setup.ModSettings);
Car car = Car.NewGame();
mod.Run(Setup.OnLoad);
for (int i = 0; i < 3; i++)
{
    Transform copy = car.Copy(i).transform;
    Console.WriteLine($"{Car.Places[i]}: {copy.gameObject.name} under {copy.parent.gameObject.name}: position {copy.localPosition}, rotation {copy.localEulerAngles}, " +
        $"scale {copy.localScale}, materials {string.Join(", ", copy.GetComponent<MeshRenderer>().materials.Select(m => m.name))}");
}
foreach (string frame in args)
{
    car.RearWindows.SetActive(frame == "fitted");
    mod.Run(Setup.Update);
    Console.WriteLine($"{frame}: " + string.Join(", ", Enumerable.Range(0, 3).Select(i =>
        $"{Car.Places[i]} {(car.ClearGlass[i].activeSelf == car.Copy(i).activeSelf ? "unclear" : car.Copy(i).activeSelf ? "tinted" : "clear")}")));
}

/// <summary>
/// The game's part: the car's glass objects that the mod looks up.
/// </summary>
public class Car
{
    public static readonly string[] Places = { "windshield", "right door", "left door" };
    public GameObject[] Colliders, ClearGlass;
    public GameObject RearWindows;

    /// <summary>
    /// Starts a new scene with the car, its rear tinted windows fitted.
    /// </summary>
    public static Car NewGame()
    {
        SceneManager.LoadScene("GAME");
        Car car = new Car
        {
            Colliders = new[] { Make("Windshield/collider"), Make(Door("right")), Make(Door("left")) },
            ClearGlass = new[] { Make("Windshield/mesh"), Make(Door("right") + "/glass"), Make(Door("left") + "/glass") },
            RearWindows = Make("rear_windows/black windows(xxxxx)")
        };
        car.RearWindows.AddComponent<MeshRenderer>().materials = new[] { new Material { name = "tint A" }, new Material { name = "tint B" } };
        return car;
    }

    /// <summary>
    /// The tinted copy of the mod's bundle under the place's collider.
    /// </summary>
    public GameObject Copy(int place) => Colliders[place].transform.Find(new[] { "mesh", "glassR", "glassL" }[place] + "(Clone)").gameObject;

    static string Door(string side) => $"pivot_door_{side}/door {side}(Clone)/windows_pivot/coll";

    static GameObject Make(string path)
    {
        Transform made = null;
        foreach (string part in ("SATSUMA(557kg, 248)/Body/" + path).Split('/'))
        {
            Transform parent = made;
            made = parent == null ? GameObject.Find(part)?.transform : parent.Find(part);
            if (made == null)
            {
                made = new GameObject(part).transform;
                made.parent = parent;
            }
        }
        return made.gameObject;
    }
}
