/*
 * Exercises the UI scripts one at a time. Each test builds bare objects with Add and Make, wires
 * private fields by name through Set, and calls handlers directly or through Host.Step. It then
 * checks only visible results: active flags, rotations, positions, cursor state and text.
 * Host.Step is called where a script must get a frame before its effect can show.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PanelTests : EngineTest
{
    [Fact]
    public void BookPanelsShowAndHide()
    {
        BookPanelScript book = Add<BookPanelScript>("Book");
        // Each assignment both wires a field of the book script and yields the object, so the
        // array holds exactly the three objects that script switches.
        GameObject[] parts = { book.panelHolder = Make("Holder"), book.panel = Make("Page"), book.exitButton = Make("Exit") };
        // Exit runs first on freshly active objects, so the later Book press is seen turning them
        // back on rather than finding them already active.
        book.OnExitPress();
        Assert.All(parts, part => Assert.False(part.activeSelf));
        book.OnBookPress();
        Assert.All(parts, part => Assert.True(part.activeSelf));

        ExitPress exit = Add<ExitPress>("Exit Press");
        // One object is made per public field of ExitPress and named after that field, so the loop
        // below can wire each field by its own name.
        GameObject[] panels = typeof(ExitPress).GetFields().Select(f => Make(f.Name)).ToArray();
        foreach (GameObject panel in panels)
        {
            exit.Set(panel.name, panel);
        }
        exit.OnExitPress();
        // Ten is the expected count of public fields, so adding or removing one fails this test
        // even if hiding still works.
        Assert.Equal(10, panels.Length);
        Assert.All(panels, panel => Assert.False(panel.activeSelf));
    }

    [Fact]
    public void DialsTurnWithTheMouseAndTheCipherShowsTheShift()
    {
        GameObject dial = Make("Dial"), wheel = Make("Wheel");
        TMP_Text shift = Add<TextMeshProUGUI>("Shift");
        // Set returns its target, so the calls chain. The dial's Drag writes the shift label,
        // while the wheel's Drag2 has none.
        dial.AddComponent<Drag>().Set("shiftText", shift).Set("RotatedObject", dial);
        wheel.AddComponent<Drag2>().Set("RotatedObject", wheel);
        // The expected angles fit a turn of minus two degrees per unit of Mouse X. -85 gives 170,
        // and 5 gives -10, which eulerAngles reports as 350. The last argument of Assert.Equal is
        // the number of decimal places.
        Input.SetAxis("Mouse X", -85);
        dial.SendMessage("OnMouseDrag");
        Assert.Equal(170, dial.transform.localRotation.eulerAngles.y, 3);
        Assert.Equal("Shift: 12", shift.text);
        Input.SetAxis("Mouse X", 5);
        wheel.SendMessage("OnMouseDrag");
        Assert.Equal(350, wheel.transform.localRotation.eulerAngles.y, 3);
    }

    [Fact]
    public void SlidersFollowTheMouseInsideTheirBandsAndSnapOnRelease()
    {
        // The positions asserted below are for a canvas named Puzzle Canvas with scale factor 2.
        Add<Canvas>("Puzzle Canvas").scaleFactor = 2;
        GridDragSide side = Add<GridDragSide>("Side");
        GridDragTop top = Add<GridDragTop>("Top");
        Host.Step();
        // Null event data is passed, so these handlers must not read it.
        side.OnPointerDown(null);
        top.OnPointerDown(null);
        Input.mousePosition = new Vector3(900, 510, 0);
        Host.Step();
        // This second position is far past the first, and the sliders are expected to stop at x 50
        // and y 30, with their other axes left at zero.
        Input.mousePosition = new Vector3(1200, 96, 0);
        Host.Step();
        Assert.Equal(new Vector3(50, 0, 0), side.transform.localPosition);
        Assert.Equal(new Vector3(0, 30, 0), top.transform.localPosition);

        side.OnPointerUp(null);
        top.OnPointerUp(null);
        // After release the mouse is moved back and one step runs. The sliders are then expected
        // at fixed snap values instead of their stopping points.
        Input.mousePosition = new Vector3(900, 510, 0);
        Host.Step();
        Assert.Equal(new Vector3(53.12f, 0, 0), side.transform.localPosition);
        Assert.Equal(new Vector3(0, 28.28f, 0), top.transform.localPosition);
    }

    [Fact]
    public void CursorAppearsAndChangesOverItsElement()
    {
        // Starting from a locked, hidden cursor shows that the step is what unlocks and shows it.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Add<CursorAppear>("Menu");
        Host.Step();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);

        Texture2D hand = new Texture2D(1, 1);
        CursorChange change = Add<CursorChange>("Button").Set("cursorTexture", hand);
        change.OnPointerEnter(new PointerEventData());
        Assert.Same(hand, Cursor.texture);
        change.OnPointerExit(new PointerEventData());
        // Leaving the element resets the texture to null, the default cursor.
        Assert.Null(Cursor.texture);
    }

    [Fact]
    public void ComputerFaceBlinksAndUnblinksOnStateEnter()
    {
        GameObject face = Add<TextMeshProUGUI>("Face").gameObject;
        // OnStateEnter gets no animator, a default state info and layer 0, so these scripts need
        // only their text object. They are given the GameObject, and the text is read back from
        // its TMP_Text.
        ScriptableObject.CreateInstance<compterBlink>().Set("text", face).OnStateEnter(null, default, 0);
        // The expected face joins two rows with Environment.NewLine, so the scripts' line break
        // must match the platform's.
        Assert.Equal("_ _" + Environment.NewLine + "v", face.GetComponent<TMP_Text>().text);
        ScriptableObject.CreateInstance<computerUnblink>().Set("text", face).OnStateEnter(null, default, 0);
        Assert.Equal("| |" + Environment.NewLine + "v", face.GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void DropdownWritesBothValuesOrTheErrorWithoutASelection()
    {
        TextMeshProUGUI text = Add<TextMeshProUGUI>("Text");
        TMP_Dropdown plain = Add<TMP_Dropdown>("Plain"), placeholder = Add<TMP_Dropdown>("Placeholder");
        DropdownSample sample = Add<DropdownSample>("Sample").Set("text", text).Set("dropdownWithoutPlaceholder", plain).Set("dropdownWithPlaceholder", placeholder);
        // Only the plain dropdown is moved. The other keeps 0, which gives "2 - 0" with the plain
        // value first and a literal \n.
        plain.value = 2;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 0", text.text);
        // A value of -1 on the placeholder dropdown counts as no selection, and the whole text is
        // replaced by the error.
        placeholder.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }
}
