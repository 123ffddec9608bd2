using System;
using UnityEngine;
using System.Linq;
using MSCLoader;
namespace AllTinted
{
    /// <summary>
    /// Shows tinted windshield and front door glass whenever the rear tinted windows are active,
    /// and the clear originals otherwise.
    /// </summary>
    public class AllTinted : Mod
    {
        public override string ID => "AllTinted"; //Your mod ID (unique)
        public override string Name => "All Tinted"; //You mod name
        public override string Author => "ExampleModder"; //Your Username
        public override string Version => "1.0"; //Version
        public override string Description => "Makes every window tinted in the car Instead of only the back ones"; //Short description of your mod



        GameObject TintedWindowsOriginal;
        GameObject Windshield;
        GameObject WindowR;
        GameObject WindowL;
        GameObject WindshieldFind;
        GameObject DoorRightGlassFind;
        GameObject DoorLeftGlassFind;
        public override void ModSetup()
        {
            SetupFunction(Setup.OnLoad, Mod_OnLoad); // Set up our OnLoad method to be called when the mod is loaded.
            SetupFunction(Setup.ModSettings, Mod_Settings);
            SetupFunction(Setup.Update, Mod_Update); // Setup our Update method to be called on update.
        }
        void Mod_Settings()
        {

            // All settings need to be created here.
            // DO NOT put anything else here that isn't loading/creating settings.
        }
        void Mod_OnLoad()
        {
            AssetBundle tinting = LoadAssets.LoadBundle("AllTinted.Bundle.bettertuning.unity3d");
            GameObject windshieldSkin = GameObject.Instantiate(tinting.LoadAsset<GameObject>("mesh.prefab"));   //Load assets
            GameObject windowRSkin = GameObject.Instantiate(tinting.LoadAsset<GameObject>("glassR.prefab"));    //Load assets
            GameObject windowLSkin = GameObject.Instantiate(tinting.LoadAsset<GameObject>("glassL.prefab"));    //Load assets
            GameObject satsuma = GameObject.Find("SATSUMA(557kg, 248)");//load satsuma
            GameObject windshield = GameObject.Find("SATSUMA(557kg, 248)/Body/Windshield/collider"); //Windshield
            GameObject windowL = GameObject.Find("SATSUMA(557kg, 248)/Body/pivot_door_left/door left(Clone)/windows_pivot/coll");//Left window
            GameObject windowR = GameObject.Find("SATSUMA(557kg, 248)/Body/pivot_door_right/door right(Clone)/windows_pivot/coll");//Right window
            windshieldSkin.transform.parent = windshield.transform; //Set parent(Lie in the code unity cares)
            windowRSkin.transform.parent = windowR.transform;
            windowLSkin.transform.parent = windowL.transform;   //Set parent to window
            TintedWindowsOriginal = GameObject.Find("SATSUMA(557kg, 248)/Body/rear_windows/black windows(xxxxx)");   //Find Back window
            // Reading materials gives per-renderer copies, so editing these leaves the rear glass
            // unchanged.
            Material[] backWindowMaterials = TintedWindowsOriginal.GetComponent<MeshRenderer>().materials;          //Get materials from back window
            // The instantiated prefabs carry Unity's "(Clone)" suffix, and these paths only
            // resolve after the reparenting above, so this lookup has to stay after it.
            Windshield = GameObject.Find("SATSUMA(557kg, 248)/Body/Windshield/collider/mesh(Clone)");               //Find Front window(Assigned to earlier)
            WindowR = GameObject.Find("SATSUMA(557kg, 248)/Body/pivot_door_right/door right(Clone)/windows_pivot/coll/glassR(Clone)");//Find right windowskin(Assigned to earlier)
            WindowL = GameObject.Find("SATSUMA(557kg, 248)/Body/pivot_door_left/door left(Clone)/windows_pivot/coll/glassL(Clone)");   //Find left windowskin(Assigned to earlier)
            MeshRenderer WindshieldMR = Windshield.GetComponent<MeshRenderer>();                //Find mesh renderer from windowskin
            MeshRenderer WindowLMR = WindowL.GetComponent<MeshRenderer>();                      //Same as above
            MeshRenderer WindowRMR = WindowR.GetComponent<MeshRenderer>();                      //Same as above
            Material[] newMaterials = new Material[2];
            newMaterials[0] = WindshieldMR.material;
            newMaterials[0] = WindowLMR.material;
            newMaterials[0] = WindowRMR.material;
            // Slot 0 gets the back window's second material and slot 1 its first, so the order
            // here is swapped.
            newMaterials[0] = backWindowMaterials[1];
            newMaterials[1] = backWindowMaterials[0];
            WindshieldMR.materials = newMaterials;
            WindowLMR.materials = newMaterials;
            WindowRMR.materials = newMaterials;                                                 //Set all materials
            MeshRenderer WindshieldRenderer = windshieldSkin.GetComponent<MeshRenderer>();
            Material SkinMaterial = WindshieldRenderer.material;                   //Load the textures into a material
            // Setting material replaces only slot 0, so the skin material overwrites the back
            // window's second material here, while slot 1 keeps the back window's first.
            Windshield.transform.GetComponent<MeshRenderer>().material = SkinMaterial;
            windowRSkin.transform.GetComponent<MeshRenderer>().material = SkinMaterial;
            windowLSkin.transform.GetComponent<MeshRenderer>().material = SkinMaterial;//Set the windows to them
            // This runs after parenting, so these values are relative to the collider the skin now
            // sits under.
            windshieldSkin.transform.localPosition = Vector3.zero;  //Position
            windshieldSkin.transform.localEulerAngles = new Vector3(90f, 0f, 0f); //Rotate
            windshieldSkin.transform.localScale = Vector3.one;  //Scale to 1,1,1 because it's a float

            windowRSkin.transform.localPosition = Vector3.zero;//Do same as above for each skin
            windowRSkin.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
            windowRSkin.transform.localScale = Vector3.one;

            windowLSkin.transform.localPosition = Vector3.zero;
            windowLSkin.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
            windowLSkin.transform.localScale = Vector3.one;//Same
            WindshieldFind = GameObject.Find("SATSUMA(557kg, 248)/Body/Windshield/mesh"); //Find original windows
            DoorRightGlassFind = GameObject.Find("SATSUMA(557kg, 248)/Body/pivot_door_right/door right(Clone)/windows_pivot/coll/glass");
            DoorLeftGlassFind = GameObject.Find("SATSUMA(557kg, 248)/Body/pivot_door_left/door left(Clone)/windows_pivot/coll/glass");    //Find original windows
            // The original clear glass is shown at first, and Mod_Update switches to the tinted
            // set on the first frame if needed.
            WindshieldFind.SetActive(true);
            DoorRightGlassFind.SetActive(true);
            DoorLeftGlassFind.SetActive(true);//Set original windows to be visible
            Windshield.SetActive(false);
            WindowR.SetActive(false);
            WindowL.SetActive(false);//Set our windows to be invisible
            // Passing false frees the bundle but keeps the loaded assets and the clones made from
            // them alive.
            tinting.Unload(false);//Unload and leave what we need
        }

        /// <summary>
        /// This runs every frame and sets all six objects each time, even when the rear glass state
        /// has not changed.
        /// </summary>
        void Mod_Update()
        {
            // activeSelf reads only the rear glass's own flag, not its parents', so the tinted set
            // follows whether the rear tinted windows are fitted.
            if (TintedWindowsOriginal.activeSelf)//If you want all windows tinted
            {
                WindshieldFind.SetActive(false);
                DoorRightGlassFind.SetActive(false);
                DoorLeftGlassFind.SetActive(false);//Hide original windows
                Windshield.SetActive(true);
                WindowR.SetActive(true);
                WindowL.SetActive(true);//Show our windows
            }
            else//Not tinted windows
            {
                WindshieldFind.SetActive(true);
                DoorRightGlassFind.SetActive(true);
                DoorLeftGlassFind.SetActive(true);//Show original windows
                Windshield.SetActive(false);
                WindowR.SetActive(false);
                WindowL.SetActive(false);//Hide our windows
            }
        }
    }
}
