/*
 * Exercises the dialogue scripts. TalkToGuy on the room's player finds a nearby character and
 * opens a dialogue on C. DialogueUI1, in a hand-built scene, steps on Space and, once closed,
 * hands off to NextSection to move the player. Lines are typed out over time, so the tests run the
 * host clock before reading the text.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TalkTests : EngineTest
{
    /// <summary>
    /// A null desk script keeps the default desk, while talkScript picks the character's script.
    /// One step lets the player find that character.
    /// </summary>
    static TalkToGuy StartRoom(Type talkScript = null)
    {
        DeskRoom.Register(null, talkScript);
        SceneManager.LoadScene("Room");
        Host.Step();
        return GameObject.Find("Player").GetComponent<TalkToGuy>();
    }

    /// <summary>
    /// Null once the dialogue text object is gone, instead of throwing.
    /// </summary>
    static TMP_Text Line => GameObject.Find("Dialogue Text")?.GetComponent<TMP_Text>();

    [Theory]
    [InlineData(typeof(DialougeActivator))]
    [InlineData(typeof(DialougeActivator1))]
    public void CTalksToTheCharacterLineByLine(Type talkScript)
    {
        TalkToGuy talk = StartRoom(talkScript);
        TMP_Text hint = GameObject.Find("Hint").GetComponent<TMP_Text>();
        Assert.True(hint.enabled);
        // After one step the player already holds the character as its interactable and shows the
        // hint.
        Assert.IsType(talkScript, talk.Interactable);

        Input.Press(KeyCode.C);
        Host.Step();
        Assert.True(talk.DialogueUI.IsOpen);
        Assert.False(hint.enabled);
        // At 1.16 seconds the first line is part typed: 1 to 24 of its 25 characters. StartsWith
        // takes the expected prefix first, so this checks that the shown text is a prefix of the
        // full line.
        Host.Run(1.16f);
        Assert.InRange(Line.text.Length, 1, 24);
        Assert.StartsWith(Line.text, "Welcome to the gear room.");
        Host.Run(0.5f);
        Assert.Equal("Welcome to the gear room.", Line.text);

        Input.Press(KeyCode.C);
        Host.Run(0.5f);
        Assert.Equal("Each desk hides a gear.", Line.text);
        // Kept before closing, since Line returns null afterwards, and closing also empties this
        // text.
        TMP_Text line = Line;
        Input.Press(KeyCode.C);
        Host.Step();
        Assert.False(talk.DialogueUI.IsOpen);
        Assert.Equal("", line.text);
        Assert.Null(Line);
    }

    [Fact]
    public void OpenDialogueIgnoresOtherKeysAndPressesAndLeavingClearsOnlyItsOwn()
    {
        TalkToGuy talk = StartRoom();
        // OnScene opens the dialogue without a key press.
        talk.OnScene();
        Host.Run(1.5f);
        // Space does not advance this dialogue, so the first line stays.
        Input.Press(KeyCode.Space);
        Host.Run(0.5f);
        Assert.Equal("Welcome to the gear room.", Line.text);
        // A second OnScene while the dialogue is open does nothing, and C then moves to the second
        // line.
        talk.OnScene();
        Input.Press(KeyCode.C);
        Host.Run(1.5f);
        Assert.Equal("Each desk hides a gear.", Line.text);

        // A guide assigned by hand is not cleared when the player moves out of range, and the hint
        // stays off.
        IInteractable other = Add<DialougeActivator>("Other Guide");
        talk.Interactable = other;
        talk.transform.position = new Vector3(5, 1, 0);
        Host.Step();
        Assert.Same(other, talk.Interactable);
        Assert.False(GameObject.Find("Hint").GetComponent<TMP_Text>().enabled);
        // Coming back lets the room's character take the slot again, so leaving afterwards clears
        // it.
        talk.transform.position = new Vector3(0, 1, 0);
        Host.Step();
        talk.transform.position = new Vector3(5, 1, 0);
        Host.Step();
        Assert.Null(talk.Interactable);
    }

    [Fact]
    public void DialogueUI1StepsOnSpaceAndMovesThePlayerOnWhenClosed()
    {
        GameObject player = null, spot = null, spot2 = null;
        DialogueUI1 dialogue = null;
        TMP_Text line = null;
        PhaseTwo phaseTwo = null;
        Load("Shore", () =>
        {
            player = Make("Player");
            // Make takes a name, a tag and a position, and the player starts at the origin.
            spot = Make("Spot", "Untagged", 10, 0, 5);
            spot2 = Make("Spot 2", "Untagged", -3, 2, 0);
            NextSection next = Add<NextSection>("Next").Set("player", player).Set("newPos", spot);
            phaseTwo = Add<PhaseTwo>("Phase Two").Set("player", player).Set("newPos", spot2);
            line = Add<TextMeshProUGUI>("Line");
            dialogue = Add<DialogueUI1>("Talk").Set("textLabel", line).Set("dialougeBox", Make("Box")).Set("next", next);
            dialogue.gameObject.AddComponent<TypeWriterEffect>().Set("typeWriterSpeed", 100f);
        });
        Host.Step();
        Assert.Equal(Vector3.zero, player.transform.position);

        dialogue.ShowDialouge(ScriptableObject.CreateInstance<DialogObject>().Set("dialouge", new[] { "Hold on.", "Off you go." }));
        Host.Run(1.5f);
        // C does not advance this UI, so the first line stays.
        Input.Press(KeyCode.C);
        Host.Run(0.5f);
        Assert.Equal("Hold on.", line.text);
        Input.Press(KeyCode.Space);
        Host.Run(0.5f);
        Assert.Equal("Off you go.", line.text);
        // The player stays put while the dialogue is open.
        Assert.Equal(Vector3.zero, player.transform.position);
        Input.Press(KeyCode.Space);
        Host.Step();
        Assert.False(dialogue.IsOpen);
        // Closing on the last line hands off to NextSection, which moves the player to Spot.
        Assert.Equal(spot.transform.position, player.transform.position);

        // PhaseTwo moves the player straight to Spot 2 when called.
        phaseTwo.OnTeleport();
        Assert.Equal(spot2.transform.position, player.transform.position);
    }
}
