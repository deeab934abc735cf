/*
 * Tests the player, camera, trigger-zone and scene-changing scripts by building small scenes in
 * code, driving the stubbed input and stepping the host, then checking positions, velocities,
 * gravity, UI state and the active scene. PlayerAndTrigger puts a player beside a trigger zone,
 * and a test moves the player in and out of it by setting its position. A Single load destroys the
 * previous scene's top-level objects, so a test that calls Player again starts that part from a
 * fresh room.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MovementTests : EngineTest
{
    // The example's room, run until the player stands on the ground.
    static Rigidbody Player()
    {
        DeskRoom.Register();
        SceneManager.LoadScene("Room");
        Host.Run(0.2f);
        return GameObject.Find("Player").GetComponent<Rigidbody>();
    }

    [Fact]
    public void AxesWalkAlongTheOrientationAtMoveSpeedWithGroundDrag()
    {
        Rigidbody body = Player();
        GameObject.Find("Orientation").transform.forward = Vector3.right;
        Input.SetAxis("Vertical", 1);
        Host.Run(1);
        // The bound of 3 sits below the 5 that a full second at full speed would cover.
        Assert.True(body.transform.position.x > 3);
        Assert.Equal(0, body.transform.position.z, 3);
        // Speed is measured in the horizontal plane only, so vertical velocity does not count.
        Assert.Equal(5, new Vector3(body.velocity.x, 0, body.velocity.z).magnitude, 3);
        Assert.Equal(5, body.drag);
    }

    [Fact]
    public void JumpNeedsGroundReadinessAndAClosedDialogue()
    {
        Rigidbody body = Player();
        // Lifted to 3 so the player is in the air, where holding Space must not give an upward
        // jump.
        body.transform.position = new Vector3(0, 3, 0);
        Input.Hold(KeyCode.Space);
        Host.Step();
        Assert.True(body.velocity.y < 0);

        Input.Release(KeyCode.Space);
        body = Player();
        // With a 2 second cooldown, the jump on the first frame is followed by a landing at about
        // 1.9 seconds with Space still held, and only after about 2.1 seconds does the player jump
        // again.
        body.GetComponent<PlayerMovement>().jumpCooldown = 2;
        Input.Hold(KeyCode.Space);
        Host.Step();
        Assert.True(body.velocity.y > 0);
        Host.Run(0.3f);
        Assert.Equal(0, body.drag);
        Host.Run(1.6f);
        Assert.Equal(1, body.transform.position.y, 3);
        Host.Run(0.2f);
        Assert.True(body.transform.position.y > 1.1f);

        Input.Release(KeyCode.Space);
        body = Player();
        // After OnScene, holding Space and the Vertical axis for 0.5 leaves the player where it
        // stood, at (0, 1, 0).
        body.GetComponent<TalkToGuy>().OnScene();
        Input.Hold(KeyCode.Space);
        Input.SetAxis("Vertical", 1);
        Host.Run(0.5f);
        Assert.Equal(new Vector3(0, 1, 0), body.transform.position);

        Input.Release(KeyCode.Space);
        body = Player();
        Host.Run(0.5f);
        // Release leaves axes alone, so the Vertical axis is still 1 here; the speed staying under
        // 1 shows the dialogue holds the player.
        body.GetComponent<TalkToGuy>().DialogueUI.ShowDialouge(ScriptableObject.CreateInstance<DialogObject>().Set("dialouge", new[] { "Wait." }));
        Host.Run(1);
        Assert.True(body.velocity.magnitude < 1);
    }

    [Fact]
    public void CameraLocksTheCursorAndTurnsOrientationAndModel()
    {
        Transform orientation = null, model = null;
        Load("Field", () =>
        {
            orientation = Make("Orientation").transform;
            model = Make("Model").transform;
            ThirdPersonCam cam = Add<ThirdPersonCam>("Camera");
            // Camera at (-5, 3, 0) and player at (0, 1, 0): the flat direction from camera to
            // player is (5, 0, 0), so orientation should face +x.
            cam.transform.position = new Vector3(-5, 3, 0);
            cam.player = Make("Player", "Player", 0, 1, 0).transform;
            cam.orientation = orientation;
            cam.playerObj = model;
            cam.rotationSpeed = 10;
        });
        Input.SetAxis("Vertical", 1);
        Host.Run(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.Equal(Vector3.right, orientation.forward);
        // The model only has to come close, a dot above 0.99, while the orientation is checked
        // exactly.
        Assert.True(Vector3.Dot(model.forward, Vector3.right) > 0.99f);
    }

    // A scene with a player standing away from a trigger that holds the given script.
    static GameObject PlayerAndTrigger(string scene, Action<GameObject> fill)
    {
        GameObject player = null;
        Load(scene, () =>
        {
            // The player's box of size 1 at x 10 and the zone's trigger of size 4 at the origin do
            // not overlap; setting the player to the origin puts it inside.
            player = Make("Player", "Player", 10, 0, 0);
            Box(player, 1, false);
            GameObject zone = Make("Zone");
            Box(zone, 4, true);
            fill(zone);
        });
        Host.Step();
        return player;
    }

    [Fact]
    public void FloatZoneLiftsGravityAfterEnteringAndRestoresItAfterLeaving()
    {
        GameObject player = PlayerAndTrigger("Float", zone => zone.AddComponent<FloatScript>());
        player.transform.position = Vector3.zero;
        // Entering does not lift gravity at once: it is still -9.81 at 0.4 and (0, 2, 0) by 0.6.
        Host.Run(0.4f);
        Assert.Equal(-9.81f, Physics.gravity.y);
        Host.Run(0.2f);
        Assert.Equal(new Vector3(0, 2, 0), Physics.gravity);

        player.transform.position = new Vector3(10, 0, 0);
        // Leaving restores gravity after about five seconds, to (0, -35, 0) rather than the
        // earlier -9.81.
        Host.Run(4.9f);
        Assert.Equal(new Vector3(0, 2, 0), Physics.gravity);
        Host.Run(0.2f);
        Assert.Equal(new Vector3(0, -35, 0), Physics.gravity);

        // A one-second exit is shorter than that wait, and after re-entering, gravity is still
        // lifted five seconds later.
        player.transform.position = Vector3.zero;
        Host.Run(1);
        player.transform.position = new Vector3(10, 0, 0);
        Host.Run(1);
        player.transform.position = Vector3.zero;
        Host.Run(5);
        Assert.Equal(new Vector3(0, 2, 0), Physics.gravity);
    }

    [Fact]
    public void GearRoomShowsItsTextInsideAndCStartsThePuzzle()
    {
        // isCollided is static and so keeps its value between tests; it is set false before the
        // scene is built.
        AreaInteractions.isCollided = false;
        TMP_Text text = null;
        Image oldGear = null;
        GameObject[] gears = new GameObject[3];
        AudioSource audio = null;
        Animation light = null;
        BoxCollider wall = null;
        GameObject player = PlayerAndTrigger("Gear Room", zone =>
        {
            text = Add<TextMeshProUGUI>("Text");
            text.enabled = false;
            GameObject holder = Make("Gears");
            oldGear = Add<Image>("Old Gear");
            oldGear.transform.parent = holder.transform;
            for (int i = 0; i < 3; i++)
            {
                gears[i] = Add<Image>("Gear").gameObject;
                gears[i].transform.parent = holder.transform;
                gears[i].SetActive(false);
            }
            audio = Add<AudioSource>("Music");
            light = Add<Animation>("Light");
            // Wall, music and light start disabled so the test can see the C press turn them on.
            wall = Box(Make("Wall", "Untagged", -10), 1, false);
            audio.enabled = light.enabled = wall.enabled = false;
            zone.AddComponent<AreaInteractions>().Set("text", text.gameObject).Set("InteractionTrigger", zone.GetComponent<Collider>())
                .Set("Gears", holder).Set("ligh", light).Set("gear1", gears[0]).Set("gear2", gears[1]).Set("gear3", gears[2])
                .Set("audio1", audio).Set("newCollider", wall);
        });
        player.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(text.enabled);
        player.transform.position = new Vector3(10, 0, 0);
        Host.Step();
        Assert.False(text.enabled);

        player.transform.position = Vector3.zero;
        Host.Step();
        // A press counts for one frame only, as EndFrame clears it, so this Step is the frame that
        // sees C.
        Input.Press(KeyCode.C);
        Host.Step();
        Assert.False(text.enabled);
        Assert.False(oldGear.enabled);
        Assert.All(gears, gear => Assert.True(gear.activeSelf && gear.GetComponent<Image>().enabled));
        Assert.True(audio.enabled && light.enabled && wall.enabled);
        Assert.False(GameObject.Find("Zone").GetComponent<Collider>().enabled);
    }

    [Theory]
    [InlineData(typeof(Portal))]
    [InlineData(typeof(ExitPortal))]
    public void WalkingIntoAPortalLoadsItsScene(Type portalScript)
    {
        // Garden is only registered here; entering the portal zone is what loads it.
        Host.RegisterScene("Garden", () => Make("Flower"));
        GameObject player = PlayerAndTrigger("Hall", zone => zone.AddComponent(portalScript).Set("nextScene", "Garden"));
        player.transform.position = Vector3.zero;
        Host.Step();
        Assert.Equal("Garden", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Flower"));
        // The Hall's Zone is gone, so Hall was unloaded by the switch.
        Assert.Null(GameObject.Find("Zone"));
    }

    [Fact]
    public void LoadingBarFollowsProgressUntilTheLevelLoads()
    {
        Host.RegisterScene("Level", () => Make("Level Start"));
        Image bar = null;
        Load("Loading", () => Add<Loading>("Loader").Set("loadingBar", bar = Add<Image>("Bar")).Set("nextLevel", "Level"));
        List<float> fills = new List<float>();
        while (SceneManager.GetActiveScene().name == "Loading")
        {
            Host.Step();
            fills.Add(bar.fillAmount);
        }
        // The stubbed async load adds 0.3 per frame up to 0.9, and the expected fills are that
        // progress divided by 0.9: 0, 0.3, 0.6 and 0.9 give 0, 0.333, 0.667 and 1.
        Assert.Equal(new[] { 0, 0.333f, 0.667f, 1 }, fills.Select(f => MathF.Round(f, 3)));
        Assert.NotNull(GameObject.Find("Level Start"));
    }

    [Theory]
    [InlineData(typeof(Leave))]
    [InlineData(typeof(Stage))]
    public void HoldingEscapeQuits(Type script)
    {
        Load("Menu", () => Make("Menu").AddComponent(script));
        Host.Step();
        Assert.False(Application.quitRequested);
        Input.Hold(KeyCode.Escape);
        Host.Step();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void DreamMusicPlaysAfterFourSeconds()
    {
        AudioSource audio = null;
        Load("Dream", () => Add<DreamMusic>("Music").Set("audioS", audio = Add<AudioSource>("Speaker")));
        // Running 3.9 and then 0.2 more brackets the four-second mark.
        Host.Run(3.9f);
        Assert.False(audio.isPlaying);
        Host.Run(0.2f);
        Assert.True(audio.isPlaying);
    }
}
