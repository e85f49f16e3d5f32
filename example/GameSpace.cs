// The scenes' layouts: code that stands in for the Unity scenes, which are not written. It creates the
// objects and sets their fields as the scene's inspector would.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameSpace
{
    /// <summary>
    /// Puts the main menu and GameSpace into the build settings.
    /// </summary>
    public static void Register()
    {
        SceneManager.buildSettings["MainMenu"] = () => new GameObject("Main Menu").AddComponent<MainMenu>();
        SceneManager.buildSettings["GameSpace"] = Lay;
    }

    public static GameObject Find(string name) => SceneManager.objects.Find(g => g.name == name);

    /// <summary>
    /// Makes an object under parent at (x, y, z); a radius above 0 gives it a collider.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z, int layer = 0, float radius = 0, bool isTrigger = false)
    {
        GameObject made = new GameObject(name);
        made.layer = layer;
        made.transform.position = new Vector3(x, y, z);
        made.transform.parent = parent?.transform;
        if (radius > 0){
            Collider collider = made.AddComponent<Collider>();
            collider.radius = radius;
            collider.isTrigger = isTrigger;
        }
        return made;
    }

    static AudioSource Sound(string name) => Make(name, null, 0, 0, 0).AddComponent<AudioSource>();

    /// <summary>
    /// The cell: rope on the bed to the north, electric item on the shelf to the east, locket in the dresser
    /// to the west, the door to the south, the picture to the south-west; behind the wall to the north, a
    /// corridor along z = 13 that runs east past the volumes.
    /// </summary>
    static void Lay()
    {
        GameObject character = Make("character", null, 0, 15, 0, 0, 0.5f);
        character.AddComponent<Rigidbody>().drag = 5;
        GameObject cameraObject = Make("camera", character, 0, 15, 0);
        GameObject worldHousing = Make("worldHousing", null, 0, 0, 0);
        GameObject room = Make("room", worldHousing, 0, 15, 0);
        GameObject UIEffect = Make("UIEffect", null, 0, 0, 0);
        UIEffect.SetActive(false);

        MainState system = Make("system", null, 0, 0, 0).AddComponent<MainState>();
        system.worldHousing = worldHousing;
        system.pointAxis = character.transform;
        system.character = character;
        system.flipSpeed = 60;
        system.dissapearingWall = Make("dissapearingWall", room, 0, 15, 8.5f);
        system.outletWall = Make("outletWall", room, -3, 15, 13);
        system.outletWall.SetActive(false);
        system.bed = Make("bed", room, 0, 14.5f, 5);
        system.shelf = Make("shelf", room, 5, 14.5f, 0);
        system.phoneS = Make("phoneS", room, 5, 14.5f, 1);
        system.dresser = Make("dresser", room, -5, 14.5f, 0);
        system.locketS = Make("locketS", system.dresser, -5, 15, 0, 10, 1);

        CharacterInput input = character.AddComponent<CharacterInput>();
        input.systemCtrl = system;
        input.CameraObject = cameraObject;
        input.moveSpeed = 15;

        RopePickup rope = Make("rope", system.bed, 0, 15, 5, 10, 1).AddComponent<RopePickup>();
        rope.character = character;
        rope.system = system;
        rope.UIEffect = UIEffect;
        ElectricPickup electric = Make("electric", system.shelf, 5, 15, 0, 10, 1).AddComponent<ElectricPickup>();
        electric.character = character;
        electric.system = system;
        electric.UIEffect = UIEffect;
        electric.sound = Sound("electricSound");
        LocketPickup locket = system.locketS.AddComponent<LocketPickup>();
        locket.character = character;
        locket.system = system;
        locket.UIEffect = UIEffect;
        PictureTrigger picture = Make("picture", Make("frame", room, -5.2f, 15, -3), -5, 15, -3, 10, 1).AddComponent<PictureTrigger>();
        picture.character = character;
        picture.system = system;
        picture.UIEffect = UIEffect;
        picture.sound = Sound("pictureSound");
        DoorEffect door = Make("door", room, 0, 15, -5, 10, 1).AddComponent<DoorEffect>();
        door.character = character;
        door.system = system;
        door.UIEffect = UIEffect;
        door.sound = Sound("doorSound");
        door.doorObj = Make("doorLeaf", door.gameObject, 0, 15, -5.5f);
        door.doorOpenSpeed = 30;
        door.dissapearingWall = system.dissapearingWall;
        door.roomClear = new GameObject[] { system.bed, system.dresser, system.shelf, system.phoneS };
        Make("step", room, 3, 14.5f, 13, 9, 0.5f);

        DoorWall doorWall = Make("doorWallVolume", null, 0, 15, 7, 10, 1, true).AddComponent<DoorWall>();
        doorWall.dissapearingWall = system.dissapearingWall;
        doorWall.system = system;
        OutletWall outlet = Make("outletVolume", null, 0, 15, 13, 0, 1.5f, true).AddComponent<OutletWall>();
        outlet.appearingWall = system.outletWall;
        outlet.character = character;
        outlet.system = system;
        EndTrigger end = Make("endVolume", null, 6, 15, 13, 0, 1.5f, true).AddComponent<EndTrigger>();
        end.appearingWall = Make("endWall", room, 6, 15, 15);
        end.appearingWall.SetActive(false);
        end.system = system;
        FlipWorld flip = Make("flipVolume", null, 10, 15, 13, 0, 1.5f, true).AddComponent<FlipWorld>();
        flip.worldState = system;
        flip.sound = Sound("flipSound");
        Make("fallVolume", null, 14, 15, 13, 0, 1.5f, true).AddComponent<StartFall>().worldState = system;
        Make("resetVolume", null, 18, 15, 13, 0, 1.5f, true).AddComponent<Reset>().worldState = system;
    }
}
