/*
 * Each test gets a fresh GameSpace through the menu's Start and sends Console output to a string
 * log, so the stub AudioSource's "name plays" lines can be counted. It then drives play by setting
 * Input and running Engine.Frame. Place moves the character, Click gives one press and release,
 * and the asserts check positions, state flags and which objects are active.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test loads GameSpace by the menu's Start and runs frames through the stand-in's engine, as the
/// example does.
/// </summary>
public class GameSpaceTests
{
    readonly StringWriter log = new StringWriter();
    readonly MainState state;
    readonly GameObject character;

    public GameSpaceTests()
    {
        GameSpace.Register();
        SceneManager.LoadScene("MainMenu");
        GameSpace.Find("Main Menu").GetComponent<MainMenu>().StartGame();
        // Output is captured only from here on, so Plays counts only what happens after loading.
        Console.SetOut(log);
        state = GameSpace.Find("system").GetComponent<MainState>();
        character = GameSpace.Find("character");
        // The stub sends Start only at the top of a frame, so this frame starts every behaviour
        // before a test runs.
        Frames(1);
    }

    /// <summary>
    /// All four axes and the button are written on every call, so a value from an earlier call
    /// never carries into later frames.
    /// </summary>
    static void Frames(int count, float horizontal = 0, float vertical = 0, float mouseX = 0, float mouseY = 0, bool button = false)
    {
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        Input.axes["Mouse X"] = mouseX;
        Input.axes["Mouse Y"] = mouseY;
        Input.button = button;
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Puts the character at (x, 15, z), turned by yaw degrees from +z.
    /// </summary>
    void Place(float x, float z, float yaw = 0)
    {
        // A yaw of 90 turns forward from +z to +x, -90 to -x and 180 to -z; the camera, a child,
        // turns and moves with the body.
        character.transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up);
        character.transform.position = new Vector3(x, 15, z);
    }

    /// <summary>
    /// The stub counts a press only on a held frame after a frame that was not held, so this gives
    /// exactly one press, and the released frame lets the next Click press again.
    /// </summary>
    void Click()
    {
        Frames(1, button: true);
        Frames(1);
    }

    int Plays(string sound) => Regex.Matches(log.ToString(), sound + " plays").Count;

    /// <summary>
    /// A child of a hidden object counts as hidden, so locketS goes inactive with its dresser.
    /// </summary>
    static bool Active(string name) => GameSpace.Find(name).activeInHierarchy;

    static void Near(Vector3 expected, Vector3 actual, float within = 0.05f) => Assert.True(Vector3.Distance(expected, actual) < within, $"{actual} is not {expected}");

    [Fact]
    public void MenuStartLoadsGameSpace()
    {
        // Loading GameSpace cleared the scene's object list, so the menu's object is no longer
        // found.
        Assert.Equal("GameSpace", SceneManager.activeScene);
        Assert.Null(GameSpace.Find("Main Menu"));
    }

    [Fact]
    public void MouseTurnsBodyAndPitchesCameraWithinLimits()
    {
        CharacterInput input = character.GetComponent<CharacterInput>();
        Frames(25, mouseX: 9);
        Near(Vector3.right, character.transform.forward);
        Frames(10, mouseY: 7);
        // Ten frames of Mouse Y 7 give a pitch of 14 degrees, and the camera's forward then rises
        // by sin 14°.
        Assert.Equal(14, input.vTrack, 3);
        Assert.Equal(Math.Sin(14 * Math.PI / 180), input.CameraObject.transform.forward.y, 3);
        Frames(20, mouseY: 7);
        // The pitch stops at 29.4 going up and, after 60 frames down, at -29.4.
        Assert.Equal(29.4, input.vTrack, 3);
        Frames(60, mouseY: -7);
        Assert.Equal(-29.4, input.vTrack, 3);
    }

    [Fact]
    public void KeysPushTheBodyAndItClimbsTheStepOnLayer9()
    {
        Frames(50, vertical: 1);
        Assert.InRange(character.transform.position.z, 1.5f, 3);
        Assert.Equal(15, character.transform.position.y, 3);
        // Facing east along z = 13, the body runs into the step at x = 3 on layer 9, and it rises
        // onto it only while invertState is true.
        Place(-4, 13, 90);
        state.invertState = false;
        Frames(50, vertical: 1);
        Assert.Equal(15, character.transform.position.y, 3);
        Place(-4, 13, 90);
        state.invertState = true;
        Frames(50, vertical: 1);
        Assert.True(character.transform.position.y > 15.5f);
    }

    [Fact]
    public void GazeShowsUIEffectOnlyWithinReach()
    {
        CharacterInput input = character.GetComponent<CharacterInput>();
        // From the start, the rope's sphere is 5 - 1 = 4 units ahead: it is in sight, but the
        // effect stays hidden; from z = 3.5 it is 0.5 away and the effect shows.
        Assert.Equal("rope", input.sightEvent.gameObject.name);
        Assert.False(Active("UIEffect"));
        Place(0, 3.5f);
        Frames(1);
        Assert.True(Active("UIEffect"));
        // Facing east from there, the ray passes the electric item 3.5 to the side, beyond its
        // radius of 1.
        Place(0, 3.5f, 90);
        Frames(1);
        Assert.Null(input.sightEvent);
        Assert.False(Active("UIEffect"));
    }

    [Fact]
    public void ClickPicksUpEachItemWithinReach()
    {
        // This first click is 4 units from the rope and picks nothing up; each later Place stands
        // 3.5 from an item's centre, facing it.
        Click();
        Assert.True(Active("rope"));
        Assert.False(state.blanket);
        Place(0, 3.5f);
        Click();
        Place(3.5f, 0, 90);
        Click();
        Place(-3.5f, 0, -90);
        Click();
        Assert.False(Active("rope") || Active("electric") || Active("locketS"));
        Assert.True(state.blanket && state.electric && state.locket);
        Assert.Equal(1, Plays("electricSound"));
    }

    [Fact]
    public void HoldingTheButtonOnThePictureRaisesItsFrameFasterAndFaster()
    {
        // West from (-3.5, 15, -3), the ray meets the picture at (-5, 15, -3), 0.5 away.
        Place(-3.5f, -3, -90);
        Frames(25, button: true);
        Assert.True(state.locket);
        float risen = GameSpace.Find("frame").transform.position.y - 15;
        Frames(25);
        // Over the 25 released frames, the frame gains more than three times its first rise, and
        // 25 held frames played its sound only once.
        Assert.True(risen > 0 && GameSpace.Find("frame").transform.position.y - 15 > 3 * risen);
        Assert.Equal(1, Plays("pictureSound"));
    }

    [Fact]
    public void DoorOpensOnlyWithAllThreeItems()
    {
        DoorEffect door = GameSpace.Find("door").GetComponent<DoorEffect>();
        // Facing south from z = -3.5, the door's sphere is 0.5 away.
        Place(0, -3.5f, 180);
        state.currentState = MainState.RegionState.BACKWALL;
        Click();
        Assert.True(Active("bed"));
        state.currentState = MainState.RegionState.CELL;
        Click();
        // Both clicks played the door sound, but only the one in CELL cleared the room and moved
        // the state to BACKWALL, without turning the door.
        Assert.Equal(2, Plays("doorSound"));
        Assert.False(Active("bed") || Active("dresser") || Active("shelf") || Active("phoneS"));
        Assert.Equal(MainState.RegionState.BACKWALL, state.currentState);
        Frames(10);
        Assert.Equal(0, door.doorAccum);
        state.electric = state.locket = state.blanket = true;
        Click();
        Frames(200);
        // The range allows one step past 90: doorOpenSpeed 30 times the stub's deltaTime of 0.02
        // is 0.6 degrees.
        Assert.InRange(door.doorAccum, 90, 90.6f);
        Assert.Equal(1, Math.Abs(door.doorObj.transform.forward.x), 2);
        Assert.Equal(2, Plays("doorSound"));
    }

    [Fact]
    public void DoorWallHidesItsWallOnlyInBackwall()
    {
        Place(0, 7);
        Frames(1);
        Assert.True(Active("dissapearingWall"));
        state.currentState = MainState.RegionState.BACKWALL;
        // At z = 5.8, the character is 1.2 from the volume, still within the 1 + 0.5 overlap it
        // had at z = 7, so the stub sends no new OnTriggerEnter for this move.
        Place(0, 5.8f);
        Frames(1);
        Assert.False(Active("dissapearingWall"));
    }

    [Fact]
    public void OutletWallAppearsAndOutsideCellFollowsThePlayerAlongX()
    {
        GameObject wall = GameSpace.Find("outletWall");
        Place(0, 13, 90);
        Frames(30, vertical: 1);
        Assert.True(wall.activeSelf);
        Assert.Equal(-3, wall.transform.position.x, 3);
        state.currentState = MainState.RegionState.BACKWALL;
        // Stepping off to the origin for one frame makes the return to the volume a new enter.
        Place(0, 0);
        Frames(1);
        Place(0, 13, 90);
        Frames(30, vertical: 1);
        // Outside the cell, the wall keeps 3 units west of the player, and walking back west it
        // stops at -3.
        Assert.Equal(character.transform.position.x - 3, wall.transform.position.x, 0.2);
        Frames(90, vertical: -1);
        Assert.True(character.transform.position.x < -1);
        Assert.Equal(-3, wall.transform.position.x, 0.2);
    }

    [Fact]
    public void EndTriggerShowsItsWall()
    {
        Place(6, 13);
        Frames(1);
        Assert.True(Active("endWall"));
    }

    [Fact]
    public void FlipWorldTurnsTheWorldHalfAroundThePlayer()
    {
        Transform world = state.worldHousing.transform;
        Place(10, 13);
        Frames(200);
        Assert.InRange(state.roatateAccum, 180, 181.2f);
        Near(new Vector3(0, -1, 0), world.up);
        // A half turn about an east–west axis through the player at (10, 15, 13) takes the world's
        // origin to (0, 30, 26); the accumulator may pass 180 by one step of 60 × 0.02 = 1.2.
        Near(new Vector3(0, 30, 26), world.position, 0.5f);
        Place(0, 0);
        Frames(1);
        Place(10, 13);
        Frames(1);
        // Leaving and entering the volume again does not play the flip sound a second time.
        Assert.Equal(1, Plays("flipSound"));
    }

    [Fact]
    public void StartFallTiltsTheWorldAQuarter()
    {
        Place(14, 13);
        Frames(200);
        // As with the flip, one step of 1.2 may pass 90; the world's up turns to +x.
        Assert.InRange(state.roatateBAccum, 90, 91.2f);
        Near(Vector3.right, state.worldHousing.transform.up);
    }

    [Fact]
    public void ResetPutsTheWorldBackWithThePropsOfItemsNotPickedUp()
    {
        // The door click in CELL without items clears the room and moves the state to BACKWALL;
        // blanket is then set as if the rope had been picked up.
        Place(0, -3.5f, 180);
        Click();
        state.blanket = true;
        Place(0, 13);
        Frames(1);
        Place(10, 13);
        Frames(30);
        // The reset volume has no parent, so it stays in place while the world turns.
        Place(18, 13);
        Frames(1);
        Near(new Vector3(0, 15, 0), character.transform.position);
        Near(Vector3.zero, state.worldHousing.transform.position);
        Near(Vector3.up, state.worldHousing.transform.up);
        Assert.Equal(MainState.RegionState.CELL, state.currentState);
        Assert.True(Active("dissapearingWall") && !Active("outletWall"));
        Assert.True(Active("dresser") && Active("locketS") && Active("shelf") && Active("phoneS"));
        // The bed stays hidden because blanket is set, while the props that hold the unpicked
        // locket and electric item come back.
        Assert.False(Active("bed"));
    }
}
