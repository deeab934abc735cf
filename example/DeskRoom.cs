/*
 * The host's part in place of two scene files: "Room", a desk room with the player, a desk that
 * opens the puzzle and a character to talk to, and "Puzzle", a gear puzzle with five lives.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each object is created in code, and scripts are wired by assigning their fields by name with
/// Set. Set throws ArgumentException when no field of that name exists, so each name below,
/// misspellings included, must match the script exactly.
/// </summary>
public static class DeskRoom
{
    /// <summary>
    /// The mask 1 &lt;&lt; 6 = 64 given to whatIsGround below selects this layer and no other.
    /// </summary>
    public const int GroundLayer = 6;

    // deskScript is ItemInteraction or ItemInteraction1, talkScript DialougeActivator or DialougeActivator1.
    public static void Register(Type deskScript = null, Type talkScript = null)
    {
        // The lambda keeps the chosen types until the host runs this builder; a null argument
        // falls back to ItemInteraction or DialougeActivator.
        Host.RegisterScene("Room", () => BuildRoom(deskScript ?? typeof(ItemInteraction), talkScript ?? typeof(DialougeActivator)));
        Host.RegisterScene("Puzzle", BuildPuzzle);
    }

    static void BuildRoom(Type deskScript, Type talkScript)
    {
        GameObject ground = Make("Ground", new Vector3(0, -0.5f, 0));
        ground.layer = GroundLayer;
        // At y = -0.5 with height 1 the box spans y -1 to 0, so the ground's top is y = 0.
        ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);

        TMP_Text prompt = Label("Prompt", "Press E to open the desk", "interact");
        TMP_Text hint = Label("Hint", "Press C to talk");
        prompt.enabled = false;
        hint.enabled = false;
        // These are three hidden images tagged gear; the example prints the names of those whose
        // Image has been enabled.
        for (int i = 1; i <= 3; i++)
        {
            Make("Gear " + i, Vector3.zero, "gear").AddComponent<Image>().enabled = false;
        }

        GameObject dialogue = Make("Dialogue", Vector3.zero);
        GameObject box = Make("Dialogue Box", Vector3.zero);
        box.transform.parent = dialogue.transform;
        TMP_Text line = Label("Dialogue Text", "");
        line.transform.parent = box.transform;
        DialogueUI dialogueUI = dialogue.AddComponent<DialogueUI>().Set("textLabel", line).Set("dialougeBox", box);
        dialogue.AddComponent<TypeWriterEffect>().Set("typeWriterSpeed", 100f);

        // At y = 1 the 2-high box spans y 0 to 2, so it rests on the ground's top.
        GameObject player = Make("Player", new Vector3(0, 1, 0), "Player");
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<Rigidbody>();
        GameObject orientation = Make("Orientation", Vector3.zero);
        orientation.transform.parent = player.transform;
        // TalkToGuy is added first so that PlayerMovement can be given it; Player and
        // PlayerMovement share the one Orientation child.
        TalkToGuy talkToGuy = player.AddComponent<TalkToGuy>().Set("dialogueUI", dialogueUI);
        player.AddComponent<Player>().Set("Text", prompt.gameObject).Set("orientation", orientation);
        PlayerMovement movement = player.AddComponent<PlayerMovement>().Set("talkToGuy", talkToGuy);
        movement.moveSpeed = 5;
        movement.groundDrag = 5;
        movement.jumpForce = 5;
        movement.jumpCooldown = 0.5f;
        movement.airMultiplier = 0.4f;
        movement.playerHeight = 2;
        movement.whatIsGround = 1 << GroundLayer;
        movement.orientation = orientation.transform;

        // The desk's trigger keeps the default 1 x 1 x 1 size and spans z 1.3 to 2.3. The player's
        // box ends at z = 0.5, so the player must move more than 0.8 forward before the two
        // overlap.
        GameObject desk = Make("Desk", new Vector3(0, 1, 1.8f));
        BoxCollider trigger = desk.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        Interact interact = desk.AddComponent<Interact>();
        // AddComponent with a Type returns a plain Component. Set looks fields up on the runtime
        // type, so these calls reach the chosen desk script's fields.
        desk.AddComponent(deskScript).Set("loadScene", true).Set("scene", "Puzzle").Set("text", prompt.gameObject)
            .Set("InteractionTrigger", trigger).Set("openFromInteraction", interact);

        DialogObject lines = ScriptableObject.CreateInstance<DialogObject>().Set("dialouge", new[] { "Welcome to the gear room.", "Each desk hides a gear." });
        GameObject guide = Make("Guide", new Vector3(0, 1, 0));
        BoxCollider talkZone = guide.AddComponent<BoxCollider>();
        talkZone.isTrigger = true;
        // The zone spans x -1.5 to 1.5, y 0 to 2 and z -1.2 to 1.2, so the player starts inside
        // it. On first touching the desk trigger, at centre z just past 0.8, the player's box
        // still reaches back to about z = 0.3, which is inside this zone.
        talkZone.size = new Vector3(3, 2, 2.4f);
        guide.AddComponent(talkScript).Set("dialogObject", lines).Set("iText", hint);
    }

    static void BuildPuzzle()
    {
        GameObject events = Make("Puzzle EventSystem", Vector3.zero);
        events.AddComponent<EventSystem>();
        TMP_InputField field = Make("Answer", Vector3.zero).AddComponent<TMP_InputField>();
        TMP_Text correct = Label("Correct Answer", "Gear");
        Label("Death", "You ran out of lives", "death").enabled = false;
        Make("Panel", Vector3.zero, "panel").AddComponent<Image>().enabled = false;
        // Set fills the private fields; playerInput and correctText are assigned directly
        // afterwards.
        InputChecke checker = Make("Checker", Vector3.zero).AddComponent<InputChecke>()
            .Set("ThisScene", "Puzzle").Set("NextScene", "Room").Set("Event", events).Set("gearNum", 1);
        checker.playerInput = field;
        checker.correctText = correct.gameObject;
        // These are five images, Life 1 to Life 5, placed in life_1 to life_5; the example counts
        // how many are enabled.
        for (int i = 1; i <= 5; i++)
        {
            checker.Set("life_" + i, Make("Life " + i, Vector3.zero).AddComponent<Image>());
        }
    }

    /// <summary>
    /// The object has no parent, so setting position sets its local position to the same value.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        return gameObject;
    }

    static TMP_Text Label(string name, string text, string tag = "Untagged")
    {
        TMP_Text label = Make(name, Vector3.zero, tag).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }
}
