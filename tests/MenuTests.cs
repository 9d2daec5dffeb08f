/*
 * Drives the menu scene through a simulated player and checks the results in Player.log and in
 * object state. The constructor gives each test its own temporary preferences file with level08
 * unlocked and level09 locked, then loads the menu and runs one frame. Hover and Click move or
 * press the pointer and then advance a frame so the menu scripts can react. Tests then advance
 * time with Player.Run and check scales, locks, loads and font sizes.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit runs this constructor before every test, and the assembly attribute makes the tests run
/// one at a time because they share the static Scenes, Player and PlayerPrefs state.
/// </summary>
public class MenuTests
{
    public MenuTests()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.SetInt("level08Unlocked", 1);
        PlayerPrefs.SetInt("level09Unlocked", 0);
        Scenes.Menu();
        Player.Frame();
    }

    static void Hover(string name)
    {
        // Moves the pointer without pressing it, and the frame lets the hover logic run.
        Scenes.Pointer(Scenes.Find(name).transform.position, false);
        Player.Frame();
    }

    static void Click(string name)
    {
        // The object is hovered before the press, as it would be with a real pointer.
        Hover(name);
        Scenes.Pointer(Scenes.Find(name).transform.position, true);
        Player.Frame();
    }

    [Fact]
    public void LocksFollowTheSavedUnlocks()
    {
        // Both locks are hidden by hand to show that one frame restores them from the saved
        // unlocks.
        Scenes.Find("Level09Lock").SetActive(false);
        Scenes.Find("Level10Lock").SetActive(false);
        Player.Frame();
        Assert.False(Scenes.Find("Level08Lock").activeInHierarchy);
        Assert.True(Scenes.Find("Level09Lock").activeInHierarchy);
        Assert.True(Scenes.Find("Level10Lock").activeInHierarchy);
    }

    [Fact]
    public void HoverSoundsOnlyWhenUnlockedAndGrowsUntilLeft()
    {
        Hover("level08");
        Assert.Contains("PlayOneShot hover on level08", Player.log);
        Assert.Equal(48, Scenes.Find("level08").transform.localScale.x, 3);
        Hover("level09");
        Assert.DoesNotContain("PlayOneShot hover on level09", Player.log);
        // Moving to level09 leaves level08, which shrinks back to 40. The locked level09 still
        // grows to 48 but plays no sound.
        Assert.Equal(40, Scenes.Find("level08").transform.localScale.x, 3);
        Assert.Equal(48, Scenes.Find("level09").transform.localScale.x, 3);
    }

    [Fact]
    public void ClickLoadsAnUnlockedLevelAfterPointFourSeconds()
    {
        Click("level08");
        // 0.38 s is still short of the 0.4 s delay, and the next 0.02 s reaches it.
        Player.Run(0.38f);
        Assert.DoesNotContain("LoadLevel level08", Player.log);
        Player.Run(0.02f);
        Assert.Contains("LoadLevel level08", Player.log);
        // level09Unlocked is 0, so no load happens even a full second later.
        Click("level09");
        Player.Run(1);
        Assert.DoesNotContain("LoadLevel level09", Player.log);
    }

    [Fact]
    public void ResetReloadsTheCurrentLevel()
    {
        Click("reset");
        Assert.Contains("PlayOneShot hover on reset", Player.log);
        Assert.Equal(52, Scenes.Find("reset").transform.localScale.x, 3);
        // The reset loads level 0 at once, in the click's own frame, with no delay.
        Assert.Contains("LoadLevel 0", Player.log);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Click("subscribe");
        Assert.Equal(42, Scenes.Find("subscribe").transform.localScale.x, 3);
        Click("veltedor_com");
        Assert.Equal(52, Scenes.Find("veltedor_com").transform.localScale.x, 3);
        Assert.Contains("PlayOneShot hover on veltedor_com", Player.log);
        Assert.Contains("OpenURL http://www.gamesite.example/subscribe.html", Player.log);
        Assert.Contains("OpenURL http://www.gamesite.example/welcome.html", Player.log);
    }

    [Fact]
    public void TitleFontFollowsTheScreenHeight()
    {
        var title = Scenes.Find("title").GetComponent<GUIText>();
        Assert.Equal("Level 8", title.text);
        Assert.Equal(45, title.fontSize);
        // After the frame the font size is worked out again, going from 45 at the default height
        // to 35 at a height of 550.
        Screen.height = 550;
        Player.Frame();
        Assert.Equal(35, title.fontSize);
    }
}
