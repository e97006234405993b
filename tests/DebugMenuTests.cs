/*
 * Tests the debug menu by key presses. The constructor builds the game scene with its managers and
 * registers the three world scenes and the debug scene for later loading. It then moves the player
 * to Center's check point 2, opens the pause menu and loads the debug scene over it. The menu's
 * six rows, walked with the arrow keys, are check point, world, cleared flag, background, sound
 * tester and a row that goes to DebugArea. The sound tester has three rows: music, sound effect
 * and back. xUnit makes a new instance for each test, so each test starts from this same setup.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The debug menu open over the pause menu, with the player at Center's check point 2.
public class DebugMenuTests : World
{
    Text checkText, worldText, backText, clearText, bgmText, seText;
    DebugMenu menu;
    DebugSoundTest tester;
    Image fade;
    bool paused;

    public DebugMenuTests()
    {
        Program.Start();
        Scene("GameScene", () =>
        {
            Make<MenuManager>();
            Make<PauseMenuManagerPC>();
            fade = Make<Image>();
            fade.color = Color.clear;
            Host.Set(Make<ScreenFadeManager>(), "image", fade);
            Make<MainScStart>();
            Make<SoundManager>();
            Make<PlayerUpdate>();
        });
        foreach (string world in new[] { "Center", "Red", "DebugArea" })
        {
            Host.AddScene(world + "Scene", () => WorldScene(world));
        }
        Host.AddScene("DebugScene", () =>
        {
            menu = Make<DebugMenu>(typeof(InputSetsuna));
            tester = Make<DebugSoundTest>(typeof(InputSetsuna));
            tester.gameObject.SetActive(false);
            Host.Set(menu, "rowCount", 6);
            Host.Set(menu, "setsuna", menu.GetComponent<InputSetsuna>());
            Host.Set(menu, "checkText", checkText = Make<Text>());
            Host.Set(menu, "worldText", worldText = Make<Text>());
            Host.Set(menu, "backText", backText = Make<Text>());
            Host.Set(menu, "clearText", clearText = Make<Text>());
            Host.Set(menu, "sound_menu", tester);
            Host.Set(tester, "rowCount", 3);
            Host.Set(tester, "setsuna", tester.GetComponent<InputSetsuna>());
            Host.Set(tester, "textBGM", bgmText = Make<Text>());
            Host.Set(tester, "textSE", seText = Make<Text>());
        });
        // Records every pause change, so tests can see that the menus paused the game and that
        // closing them or changing world resumes it.
        PauseManager.Instance.addSingle(p => paused = p);
        MainScStart.Instance.changeWorld(WorldObject.World.Center, 2, null);
        // Two frames run the move to Center before the menus are opened.
        Frames(2);

        MenuManager.Instance.addMenu(PauseMenuManagerPC.Instance);
        Host.LoadScene("DebugScene");
        menu.init();
    }

    // A world's scene: its SceneNode over check points 0 to 5 at (id, length of the world's name).
    static void WorldScene(string world)
    {
        var node = Make<SceneNode>();
        var content = new GameObject("content");
        // Check points sit under a content object that becomes the node's switchObject.
        content.transform.SetParent(node.transform);
        for (int id = 0; id < 6; id++)
        {
            var point = Make<CheckPoint>();
            point.transform.SetParent(content.transform);
            // For Red the name's length is 3, so check point 5 lies at (5, 3).
            point.transform.position = new Vector3(id, world.Length, 0f);
            Host.Set(point, "id", id);
        }
        Host.Set(node, "switchObject", content);
        Host.Set(node, "thisSceneName", world + "Scene");
        Host.Set(node, "useScene", new string[0]);
    }

    [Fact]
    public void WorldRowMovesToThatWorldAtTheCheckPointAndFadesBackIn()
    {
        Assert.True(paused);
        Assert.Equal("2", checkText.text);
        Assert.Equal("Center", worldText.text);
        // Three presses raise the check point from 2 to 5; on the world row below, one step right
        // from Center is Red.
        Press(KeyCode.RightArrow, 3);
        Press(KeyCode.DownArrow);
        Press(KeyCode.RightArrow);
        Assert.Equal("5", checkText.text);
        Assert.Equal("Red", worldText.text);

        Press(KeyCode.Return);
        // After 90 frames the world change and the fade back in have finished.
        Frames(90);
        Assert.Equal(WorldObject.World.Red, InterfaceManager.Instance.nowWorld);
        Assert.Equal(5, PlayerUpdate.Instance.CheckPoint.getID());
        Assert.Equal(new Vector3(5f, 3f, 0f), PlayerUpdate.Instance.transform.position);
        Assert.Equal(BackGroundManager.TYPE.Red, BackGroundManager.Instance.nowBack);
        Assert.Equal(Color.clear, fade.color);
        Assert.False(paused);
        // The last scene loaded is RedScene, and the save file records Red as the last world.
        Assert.Equal(new[] { "RedScene" }, Scenes()[^1..]);
        Assert.Contains("\"lastWorld\":\"Red\"", File.ReadAllText(SavePath));
    }

    [Fact]
    public void RowsClampFlipTheClearedFlagChangeTheBackgroundAndCancelClosesBoth()
    {
        // The check point row stops at 0 going left and at 30 going right.
        Press(KeyCode.LeftArrow, 3);
        Assert.Equal("0", checkText.text);
        Press(KeyCode.RightArrow, 31);
        Assert.Equal("30", checkText.text);

        Press(KeyCode.DownArrow, 2);
        Press(KeyCode.RightArrow);
        // White marks a world that is not cleared; Return sets Red's flag, turns the text yellow
        // and writes the save file.
        Assert.Equal("Red", clearText.text);
        Assert.Equal(Color.white, clearText.color);
        Press(KeyCode.Return);
        Assert.True(SaveDataManager.Instance.getWorld(WorldObject.World.Red).worldCleared);
        Assert.Equal(Color.yellow, clearText.color);
        Assert.Contains("true", File.ReadAllText(SavePath));

        Press(KeyCode.DownArrow);
        Assert.Equal("Center", backText.text);
        // The background row changes the background at once, without Return.
        Press(KeyCode.RightArrow);
        Assert.Equal("Red", backText.text);
        Assert.Equal(BackGroundManager.TYPE.Red, BackGroundManager.Instance.nowBack);

        // Escape closes the debug menu and the pause menu under it, resumes the game and unloads
        // the debug scene.
        Press(KeyCode.Escape);
        Assert.False(menu.isOpen);
        Assert.False(PauseMenuManagerPC.Instance.isOpen);
        Assert.False(paused);
        Assert.DoesNotContain("DebugScene", Scenes());
    }

    [Fact]
    public void SoundTesterWrapsPlaysTheChosenSoundAndGoesBack()
    {
        var sources = SoundManager.Instance.GetComponents<AudioSource>();
        // The fifth row opens the sound tester; nothing plays until a sound is chosen.
        Press(KeyCode.DownArrow, 4);
        Press(KeyCode.Return);
        Assert.True(tester.isOpen);
        Assert.Null(sources[0].clip);
        Press(KeyCode.LeftArrow);
        // Left from the first music wraps to the last, ending, and Right wraps back to
        // electronic_sky.
        Assert.Equal("ending", bgmText.text);
        Press(KeyCode.RightArrow);
        Assert.Equal("electronic_sky", bgmText.text);
        Press(KeyCode.Return);
        // Music plays on the first AudioSource and loops; sound effects go to the second.
        Assert.Equal("electronic_sky", sources[0].clip.name);
        Assert.True(sources[0].isPlaying && sources[0].loop);
        Press(KeyCode.DownArrow);
        Press(KeyCode.LeftArrow);
        Assert.Equal("jingle_piece_get", seText.text);
        Press(KeyCode.Return);
        Assert.Equal("jingle_piece_get", sources[1].clip.name);

        // The tester's third row closes it; the menu's last row then moves the player to
        // DebugArea.
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.False(tester.isOpen);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Frames(90);
        Assert.Equal(WorldObject.World.DebugArea, InterfaceManager.Instance.nowWorld);
        Assert.Equal(Color.clear, fade.color);
    }
}
