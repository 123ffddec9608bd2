/*
 * Checks how the mod behaves on a freshly loaded car. xUnit builds a new instance for each test,
 * so the constructor repeats the loader's order every time: ModSetup, ModSettings, a new game,
 * then OnLoad. The load test checks where the copies sit. The frame test checks Update against the
 * rear windows' state.
 */
using System.Linq;
using MSCLoader;
using UnityEngine;
using Xunit;
namespace Tests
{
    /// <summary>
    /// Each test loads the mod on a new game, as the loader does.
    /// </summary>
    public class AllTintedTests
    {
        readonly AllTinted.AllTinted mod = new AllTinted.AllTinted();
        readonly Car car;

        public AllTintedTests()
        {
            mod.ModSetup();
            mod.Run(Setup.ModSettings);
            // The new game clears the scene's roots, so the car must be built after settings and
            // before OnLoad places its copies.
            car = Car.NewGame();
            mod.Run(Setup.OnLoad);
        }

        [Fact]
        public void LoadPutsHiddenTintedCopiesUnderTheColliders()
        {
            for (int i = 0; i < 3; i++)
            {
                Transform copy = car.Copy(i).transform;
                Assert.Same(car.Colliders[i].transform, copy.parent);
                Assert.Equal(Vector3.zero, copy.localPosition);
                Assert.Equal(new Vector3(90f, 0f, 0f), copy.localEulerAngles);
                Assert.Equal(Vector3.one, copy.localScale);
                // Copies list the tints reversed, while the next check requires the rear windows
                // keep their original order.
                Assert.Equal(new[] { "tint B", "tint A" }, copy.GetComponent<MeshRenderer>().materials.Select(m => m.name));
            }
            Assert.Equal(new[] { "tint A", "tint B" }, car.RearWindows.GetComponent<MeshRenderer>().materials.Select(m => m.name));
            // Right after loading, with no Update yet, the clear glass still shows.
            AssertShows(tinted: false);
        }

        [Fact]
        public void FramesShowTheCopiesOnlyWhileTheRearTintedWindowsAreActive()
        {
            mod.Run(Setup.Update);
            AssertShows(tinted: true);
            car.RearWindows.SetActive(false);
            mod.Run(Setup.Update);
            AssertShows(tinted: false);
        }

        /// <summary>
        /// For each of the three places, the copy's state must match tinted and the clear glass's
        /// the opposite.
        /// </summary>
        void AssertShows(bool tinted)
        {
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(tinted, car.Copy(i).activeSelf);
                Assert.Equal(!tinted, car.ClearGlass[i].activeSelf);
            }
        }
    }
}
