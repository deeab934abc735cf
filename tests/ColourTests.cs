/*
 * Tests the colour screens by building each scene in code, calling the screen scripts' handlers
 * directly and checking the Image colours they leave. Screen builds the common start: a red
 * private swatch, a blue shared swatch, a white mixed swatch and a brown reset colour. Sharing
 * adds the share panel to that scene, and Find looks swatches up again by object name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ColourTests : EngineTest
{
    static readonly Color Red = new Color(1, 0, 0), Blue = new Color(0, 0, 1), Green = new Color(0, 1, 0);

    /// <summary>
    /// Creates a new object holding an Image set to the given colour, used as a swatch that the
    /// scripts read or write.
    /// </summary>
    static Image Swatch(string name, Color color)
    {
        Image image = Add<Image>(name);
        image.color = color;
        return image;
    }

    static Image Find(string name) => GameObject.Find(name).GetComponent<Image>();

    // The mixing screen: a red private colour, a blue shared colour, and the square that mixes them.
    static ColorMix Screen()
    {
        // Set by the building code, which runs inside Load, so it is filled before Screen returns.
        ColorMix mix = null;
        Load("Colours", () =>
        {
            mix = Add<ColorMix>("Square").Set("privateColor", Swatch("Private", Red));
            mix.sharedColor = Swatch("Shared", Blue);
            mix.mixedColor = Swatch("Mixed", Color(1, 1, 1));
            mix.brown = Color(0.4f, 0.2f, 0);
        });
        return mix;
    }

    static Color Color(float r, float g, float b) => new Color(r, g, b);

    [Fact]
    public void WelcomeGivesRandomOpaqueColoursThenCloses()
    {
        // Both swatches start transparent black, so an alpha of 1 afterwards shows the script set
        // them.
        Image bob = Swatch("Bob", new Color(0, 0, 0, 0)), shared = Swatch("Shared", new Color(0, 0, 0, 0));
        GameObject holder = Make("Holder"), page = Make("Page");
        page.transform.parent = holder.transform;
        WelcomeClose welcome = Add<WelcomeClose>("Welcome");
        welcome.panelHolder = holder;
        welcome.bobPrivate = bob;
        welcome.shared = shared;
        Host.Step();
        Assert.All(new[] { bob.color, shared.color }, c => Assert.True(c.a == 1 && c.r >= 0 && c.r <= 1 && c.g >= 0 && c.g <= 1 && c.b >= 0 && c.b <= 1));
        Assert.NotEqual(bob.color, shared.color);

        welcome.OnExitPress();
        Assert.False(page.activeSelf);
        Assert.False(holder.activeSelf);
    }

    [Fact]
    public void PickingReadsTheTexturePixelUnderTheMouse()
    {
        Screen();
        Texture2D texture = new Texture2D(20, 10);
        for (int x = 0; x < 20; x++)
        {
            for (int y = 0; y < 10; y++)
            {
                // Pixel (x, y) gets red x/20 and green y/10, so the expected colour (0.25, 0.5, 0)
                // is pixel (5, 5).
                texture.SetPixel(x, y, Color(x / 20f, y / 10f, 0));
            }
        }
        RectTransform rect = (RectTransform)new GameObject("Picker", typeof(RectTransform)).transform;
        rect.position = new Vector3(100, 50, 0);
        rect.rect = new Rect(0, 0, 200, 100);
        Canvas canvas = Add<Canvas>("Canvas");
        canvas.scaleFactor = 2;
        Image display = Add<Image>("Display"), selector = Add<Image>("Selector");
        ColorPick pick = Add<ColorPick>("Pick").Set("privateColor", Find("Private")).Set("displayColor", display).Set("selector", selector).Set("canvas", canvas);
        pick.Rect = rect;
        pick.ColorTexture = Sprite.Create(texture, new Rect(0, 0, 20, 10), Vector2.zero);
        // With the rect at (100, 50), a rect size of 200 by 100 and a canvas scale of 2, this
        // mouse position must pick pixel (5, 5) and put the selector at (50, 50).
        Input.mousePosition = new Vector3(764, 408, 0);
        pick.PickColor();
        Assert.Equal(Color(0.25f, 0.5f, 0), Find("Private").color);
        Assert.Equal(Color(0.25f, 0.5f, 0), display.color);
        Assert.Equal(new Vector3(50, 50, 0), selector.transform.localPosition);
    }

    [Fact]
    public void MixPaintAndAddColourThenCopyItToACube()
    {
        ColorMix mix = Screen();
        // Mixing red and blue gives their average, (0.5, 0, 0.5).
        mix.OnMix();
        Assert.Equal(new Color(0.5f, 0, 0.5f), mix.mixedColor.color);
        Paint paint = Swatch("Green Paint", Green).gameObject.AddComponent<Paint>().Set("colorMix", mix.gameObject);
        // Disabled first, so the check below shows that painting turns the mixed swatch back on.
        mix.mixedColor.enabled = false;
        paint.OnPaint();
        Assert.True(mix.mixedColor.enabled);
        Assert.Equal(Green, mix.currentColor);
        mix.OnAddColor();
        Assert.Equal(Green, mix.mixedColor.color);

        Image cube = Add<Image>("Cube");
        // SquareColor copies the mixed swatch's colour onto the cube's own Image.
        cube.gameObject.AddComponent<SquareColor>().Set("color", mix.mixedColor).Set("thisColor", cube).OnCubeColor();
        Assert.Equal(Green, cube.color);
    }

    [Fact]
    public void AddColourAppliesOnBrownOrAfterAResetAndAveragesOtherwise()
    {
        ColorMix mix = Screen();
        // The three adds trace the rule in the test name: green on the untouched white swatch
        // applies as is, a second add gives the red and blue average, and after the reset to
        // brown, green applies as is again.
        mix.currentColor = Green;
        mix.OnAddColor();
        Assert.Equal(Green, mix.mixedColor.color);
        mix.OnAddColor();
        Assert.Equal(new Color(0.5f, 0, 0.5f), mix.mixedColor.color);
        mix.mixedColor.color = mix.brown;
        mix.OnAddColor();
        Assert.Equal(Green, mix.mixedColor.color);
    }

    static Share Sharing(ColorMix mix, out GameObject panel)
    {
        panel = Make("Panel");
        return Add<Share>("Share").Set("shareColor", Find("Shared")).Set("colorIcon", Swatch("Icon", Color(1, 1, 1)).gameObject)
            .Set("colorPanel", panel).Set("sharedColorIcon", Swatch("First", Color(1, 1, 1)).gameObject).Set("square", mix.gameObject)
            .Set("sharesquare", Make("Share Square").AddComponent<Button>().gameObject).Set("shareButton", Make("Share Button"));
    }

    [Fact]
    public void SharingClonesAnIconAndResetsTheSquareOnceAColour()
    {
        ColorMix mix = Screen();
        Share share = Sharing(mix, out GameObject panel);
        mix.hasColor = true;
        share.onShare();
        Transform icon = panel.transform.GetChild(0);
        Assert.Equal(Blue, icon.GetComponent<Image>().color);
        Assert.Equal(new Vector3(15, 180, 0), icon.localPosition);
        Assert.Equal(Blue, Find("First").color);
        Assert.Equal(mix.brown, Find("Shared").color);
        Assert.Equal(mix.brown, mix.currentColor);
        Assert.False(mix.hasColor);
        Assert.False(GameObject.Find("Share Square").GetComponent<Button>().enabled);
        Assert.Null(GameObject.Find("Share Button"));
        // Even with blue back in the shared swatch, this second share adds no icon, so the panel
        // keeps one child.
        Find("Shared").color = Blue;
        share.onShare();
        Assert.Equal(1, panel.transform.childCount);

        Image bob = Add<Image>("Bob Colour");
        bob.gameObject.SetActive(false);
        // BobShare copies the shared swatch's colour, blue again, to the hidden Bob image and
        // shows it.
        Add<BobShare>("Bob").Set("shareColor", Find("Shared")).Set("bobColor", bob.gameObject).OnBobShare();
        Assert.Equal(Blue, bob.color);
        Assert.True(bob.gameObject.activeSelf);
    }

    [Fact]
    public void TheEighthIconStartsTheNextRowAndTheFirstIconKeepsTheFirstColour()
    {
        ColorMix mix = Screen();
        Share share = Sharing(mix, out GameObject panel);
        for (int i = 0; i < 8; i++)
        {
            Find("Shared").color = Color(i / 10f, 0, 0);
            share.onShare();
        }
        // Icons step 50 along a row: the seventh sits at 15 + 6 × 50 = 315, and the eighth wraps
        // back to x 15 one row lower, at y 180 − 50 = 130.
        Assert.Equal(new Vector3(315, 180, 0), panel.transform.GetChild(6).localPosition);
        Assert.Equal(new Vector3(15, 130, 0), panel.transform.GetChild(7).localPosition);
        // The First swatch keeps the colour of the first share, red 0, not that of the last.
        Assert.Equal(Color(0, 0, 0), Find("First").color);
    }

    [Fact]
    public void FinishCopiesTheFirstSharedColourAndResetsEveryTime()
    {
        ColorMix mix = Screen();
        Image final = Swatch("Final", Color(1, 1, 1));
        FinishButton finish = Add<FinishButton>("Finish").Set("shareColor", Find("Shared")).Set("finalColorIcon", final.gameObject).Set("square", mix.gameObject);
        for (int round = 0; round < 2; round++)
        {
            mix.hasColor = true;
            finish.OnFinish();
            Assert.Equal(Blue, final.color);
            Assert.Equal(mix.brown, Find("Shared").color);
            Assert.Equal(mix.brown, mix.currentColor);
            Assert.False(mix.hasColor);
            // Red goes into the shared swatch, yet the next round still expects blue in the final
            // swatch, the first colour shared.
            Find("Shared").color = Red;
        }
    }
}
