/*
 * Drives the desk and riddle puzzles through scene loads. DeskRoom.Register chooses the scripts
 * for the Room scene, and Load builds smaller scenes inline, some added beside an already active
 * one. The tests press keys, submit answers and run the host clock. They then check which scenes
 * are loaded or active, what UI shows, and which colliders and event systems are enabled. Timed
 * effects are checked on both sides of their delay, such as 0.9 and 1.0 seconds after a submit.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : EngineTest
{
    /// <summary>
    /// Looked up on every use, so it finds the new prompt after the room is reloaded.
    /// </summary>
    static TMP_Text Prompt => GameObject.Find("Prompt").GetComponent<TMP_Text>();

    /// <summary>
    /// With no type, the desk carries ItemInteraction, as a later test finds. The step before E
    /// lets the room show its prompt first.
    /// </summary>
    static void OpenDesk(Type deskScript = null)
    {
        DeskRoom.Register(deskScript);
        SceneManager.LoadScene("Room");
        Host.Step();
        Input.Press(KeyCode.E);
        Host.Step();
    }

    /// <summary>
    /// Both desk scripts must pass the same steps.
    /// </summary>
    [Theory]
    [InlineData(typeof(ItemInteraction))]
    [InlineData(typeof(ItemInteraction1))]
    public void PressingEAtTheDeskOpensItsPuzzle(Type deskScript)
    {
        DeskRoom.Register(deskScript);
        SceneManager.LoadScene("Room");
        Host.Step();
        Assert.True(Prompt.enabled);

        Input.Press(KeyCode.E);
        Host.Step();
        // The puzzle is loaded beside the room, and the room stays the active scene.
        Assert.True(SceneManager.GetSceneByName("Puzzle").IsValid());
        Assert.Equal("Room", SceneManager.GetActiveScene().name);
        Assert.False(Prompt.enabled);
        // The desk collider stays off while the puzzle is open. The miss test finds it on again
        // only after the room reloads.
        Assert.False(GameObject.Find("Desk").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void DeskPromptHidesOnMissAndDisabledDeskIgnoresE()
    {
        DeskRoom.Register();
        SceneManager.LoadScene("Room");
        Host.Step();
        GameObject.Find("Orientation").transform.forward = -Vector3.forward;
        Host.Step();
        Assert.False(Prompt.enabled);

        GameObject.Find("Orientation").transform.forward = Vector3.forward;
        // With the desk script disabled, facing the desk still brings the prompt back, but E opens
        // no puzzle.
        GameObject.Find("Desk").GetComponent<ItemInteraction>().enabled = false;
        Input.Press(KeyCode.E);
        Host.Step();
        Assert.True(Prompt.enabled);
        Assert.False(SceneManager.GetSceneByName("Puzzle").IsValid());
    }

    [Fact]
    public void RightAnswerInAnyCaseShowsTheGearAndClosesThePuzzle()
    {
        OpenDesk();
        InputChecke checker = GameObject.Find("Checker").GetComponent<InputChecke>();
        EventSystem events = GameObject.Find("Puzzle EventSystem").GetComponent<EventSystem>();
        Image gear = GameObject.Find("Gear 1").GetComponent<Image>();
        // The answer is written in mixed case. Submitting returns focus to the room at once and
        // disables the puzzle's event system.
        checker.playerInput.text = "gEAR";
        checker.OnSubmit();
        Assert.Equal("Room", SceneManager.GetActiveScene().name);
        Assert.False(events.enabled);
        // At 0.9 seconds the gear is still hidden. The next 0.1 crosses the one-second delay: the
        // first gear shows, the second stays hidden and the puzzle scene is gone.
        Host.Run(0.9f);
        Assert.False(gear.enabled);

        Host.Run(0.1f);
        Assert.True(Prompt.enabled);
        Assert.True(gear.enabled);
        Assert.False(GameObject.Find("Gear 2").GetComponent<Image>().enabled);
        Assert.False(SceneManager.GetSceneByName("Puzzle").IsValid());
    }

    [Fact]
    public void FiveMissesHideTheLivesThenShowDeathAndReloadTheRoom()
    {
        OpenDesk();
        InputChecke checker = GameObject.Find("Checker").GetComponent<InputChecke>();
        // "cog" is a wrong answer, so each of the five submits costs a life.
        checker.playerInput.text = "cog";
        // Lives are passed in the order they are lost, fifth first.
        MissFiveTimes(checker.OnSubmit, checker.life_5, checker.life_4, checker.life_3, checker.life_2, checker.life_1);
        // Death text and panel are found by tag, and [0] needs at least one object with each tag.
        TMP_Text death = GameObject.FindGameObjectsWithTag("death")[0].GetComponent<TMP_Text>();
        Image panel = GameObject.FindGameObjectsWithTag("panel")[0].GetComponent<Image>();
        Host.Run(1);
        Assert.True(death.enabled);
        Assert.True(panel.enabled);
        // Kept to show that the reload destroys this desk, since a destroyed Unity object compares
        // as false.
        GameObject oldDesk = GameObject.Find("Desk");

        // One more second unloads the puzzle and reloads the room, whose new desk has its collider
        // on again.
        Host.Run(1);
        Assert.False(SceneManager.GetSceneByName("Puzzle").IsValid());
        Assert.Equal("Room", SceneManager.GetActiveScene().name);
        Assert.False(oldDesk);
        Assert.True(GameObject.Find("Desk").GetComponent<Collider>().enabled);
    }

    /// <summary>
    /// After miss n, lives[n] must be hidden and every later life still shown. On the first miss
    /// lives[0] goes and lives[1..4] stay. On the fifth miss the range is empty, and Assert.All
    /// passes on an empty set.
    /// </summary>
    static void MissFiveTimes(Action submit, params Image[] lives)
    {
        for (int miss = 0; miss < 5; miss++)
        {
            submit();
            Assert.False(lives[miss].enabled);
            Assert.All(lives[(miss + 1)..], life => Assert.True(life.enabled));
        }
    }

    // The stage puzzle, added beside the already loaded "Hall".
    static OtherInputChecker StagePuzzle()
    {
        // The builder assigns the checker, so returning it relies on Load running the builder
        // before Load returns.
        OtherInputChecker checker = null;
        Load("Stage Puzzle", () =>
        {
            GameObject events = Make("Stage Events");
            events.AddComponent<EventSystem>();
            TMP_Text correct = Add<TextMeshProUGUI>("Riddle Answer");
            correct.text = "riddle";
            // Once answered, the checker moves focus to Hall and disables Stage Events. Its
            // correct answer is the text of Riddle Answer.
            checker = Add<OtherInputChecker>("Stage Checker").Set("ThisScene", "Stage Puzzle").Set("NextScene", "Hall").Set("Event", events);
            checker.playerInput = Add<TMP_InputField>("Stage Answer");
            checker.correctText = correct.gameObject;
            for (int i = 1; i <= 5; i++)
            {
                // Fields life_1 to life_5 are set by name to five fresh images.
                checker.Set("life_" + i, Add<Image>("Life " + i));
            }
        }, LoadSceneMode.Additive);
        return checker;
    }

    [Fact]
    public void StageAnswerSetsTheStageThatSwapsThePerson()
    {
        GameObject oldMan = null, newMan = null, exit = null;
        Load("Hall", () =>
        {
            // The label is tagged "interact" and starts hidden, and it is expected to show once
            // the stage puzzle closes.
            Add<TextMeshProUGUI>("Label", "interact").enabled = false;
            oldMan = Make("Old Man");
            newMan = Make("New Man");
            exit = Make("Exit");
            // The new man and the exit start inactive, so the later step proves that Stage turned
            // them on.
            newMan.SetActive(false);
            exit.SetActive(false);
            Make("Person", "person").AddComponent<Stage>().Set("person", oldMan).Set("person2", newMan).Set("exit", exit);
        });
        OtherInputChecker checker = StagePuzzle();
        EventSystem events = GameObject.Find("Stage Events").GetComponent<EventSystem>();
        Stage stage = GameObject.Find("Person").GetComponent<Stage>();
        // The answer is upper case, while the text of Riddle Answer is lower case.
        checker.playerInput.text = "RIDDLE";
        checker.OnSubmit();
        Assert.Equal("Hall", SceneManager.GetActiveScene().name);
        Assert.False(events.enabled);
        Host.Run(0.9f);
        Assert.False(stage.stage);

        Host.Run(0.1f);
        Assert.True(GameObject.Find("Label").GetComponent<TMP_Text>().enabled);
        Assert.True(stage.stage);
        Assert.False(SceneManager.GetSceneByName("Stage Puzzle").IsValid());
        // The stage flag is set when the puzzle closes, but the swap of the old man for the new
        // man and exit shows only after one more step.
        Host.Step();
        Assert.False(oldMan.activeSelf);
        Assert.True(newMan.activeSelf);
        Assert.True(exit.activeSelf);
    }

    [Fact]
    public void StageMissesEndInDeathAndASixthMissDoesNothing()
    {
        // An empty hall gives the checker a scene to return to, with no Stage in it.
        Load("Hall", () => { });
        OtherInputChecker checker = StagePuzzle();
        checker.playerInput.text = "enigma";
        MissFiveTimes(checker.OnSubmit, checker.life_5, checker.life_4, checker.life_3, checker.life_2, checker.life_1);
        Host.Run(0.9f);
        // Nothing is logged before the full second, and then exactly one "Death" line appears.
        Assert.Empty(Debug.logs);
        Host.Run(0.1f);
        Assert.Equal(new[] { "Death" }, Debug.logs);

        // A sixth miss with no lives left logs nothing more and, unlike the desk puzzle, unloads
        // nothing.
        checker.OnSubmit();
        Host.Run(1);
        Assert.Equal(new[] { "Death" }, Debug.logs);
        Assert.True(SceneManager.GetSceneByName("Stage Puzzle").IsValid());
    }

    [Fact]
    public void GoingBackReopensTheDeskAndClosesThePuzzle()
    {
        Collider desk = null;
        Load("Hall", () =>
        {
            Add<TextMeshProUGUI>("Label", "interact").enabled = false;
            // The desk starts disabled, so the test can see GoBack turn it back on through its
            // name.
            desk = Box(Make("Riddle Desk"), 1, true);
            desk.enabled = false;
        });
        EventSystem events = null;
        GoBack goBack = null;
        Load("Riddle", () =>
        {
            GameObject eventObject = Make("Riddle Events");
            events = eventObject.AddComponent<EventSystem>();
            // Starts disabled, and the Starter turns it on during the first step.
            events.enabled = false;
            Add<eventSys>("Starter").Set("Event", eventObject);
            goBack = Add<GoBack>("Back").Set("ThisScene", "Riddle").Set("NextScene", "Hall").Set("Event", eventObject).Set("deskName", "Riddle Desk");
        }, LoadSceneMode.Additive);
        Host.Step();
        Assert.True(events.enabled);

        goBack.OnGoBack();
        Assert.Equal("Hall", SceneManager.GetActiveScene().name);
        Assert.False(events.enabled);
        // The delay here is half a second. At 0.4 the desk is still off. At 0.5 it is on, the
        // label shows, one "True" line is logged and Riddle is unloaded.
        Host.Run(0.4f);
        Assert.False(desk.enabled);
        Host.Run(0.1f);
        Assert.True(GameObject.Find("Label").GetComponent<TMP_Text>().enabled);
        Assert.True(desk.enabled);
        Assert.Equal(new[] { "True" }, Debug.logs);
        Assert.False(SceneManager.GetSceneByName("Riddle").IsValid());
    }
}
