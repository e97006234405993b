/*
 * Drives single game components through the World harness. Each test builds the objects it needs,
 * mostly inside a Scene call, and sets their serialized fields by name with Host.Set. It then
 * advances frames, presses keys, or sends contacts and pointer events before checking the results.
 * The GameCamera tests share MakeCamera, which also keeps the Camera it wires in so the asserts
 * can read the size and position GameCamera writes to it. Debug readouts are read back from
 * Host.Labels and picked out by the y of their key.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : World
{
    /// <summary>
    /// Replaced on every MakeCamera call by the Camera handed to the new GameCamera as its
    /// mainCamera.
    /// </summary>
    static Camera camera;

    static GameCamera MakeCamera()
    {
        GameCamera gameCamera = null;
        Scene("CameraScene", () =>
        {
            gameCamera = Make<GameCamera>();
            Host.Set(gameCamera, "mainCamera", camera = Make<Camera>());
        });
        return gameCamera;
    }

    // A tenth of the gap a frame, growth of the zoom capped at 0.01 and moves at 0.2; paused, nothing moves.
    [Fact]
    public void CameraEasesWithItsCapsAndFreezesWhilePaused()
    {
        var gameCamera = MakeCamera();
        gameCamera.setFixCamera(new Vector2(10f, 0f));
        gameCamera.destinationScale = 2f;
        Frames(1);
        // The fix point is 10 away, so a tenth of the gap is 1 and the 0.2 cap is what shows; the
        // scale gap from 1 to 2 gives 0.1 and is capped to 0.01.
        Assert.Equal(0.2f, gameCamera.getCameraPosition().x, 4);
        Assert.Equal(1.01f, gameCamera.getCameraScale(), 4);
        Assert.Equal(3f / 1.01f * 2.5f, camera.orthographicSize, 4);
        Assert.Equal(-3f, camera.transform.position.z);

        var target = new GameObject("target");
        target.transform.position = new Vector3(4f, 3f, 0f);
        gameCamera.setChaseCamera(target.transform, new Vector2(1f, 0f));
        Frames(1);
        // The static position is the chased target plus the offset: (4, 3) + (1, 0).
        Assert.Equal(new Vector2(5f, 3f), gameCamera.getCameraStaticPosition());

        var subjects = new[] { Make<RectTransform>(), Make<RectTransform>() };
        subjects[1].position = new Vector3(6f, 8f, 0f);
        gameCamera.setPanoramaMode(subjects, 1f);
        Frames(1);
        // Panorama aims at the middle of the subjects, one at the origin and one at (6, 8); the
        // scale, 1.02 after two capped frames, drops a full tenth of the way to 0.5 because only
        // growth is capped.
        Assert.Equal(new Vector2(3f, 4f), gameCamera.getCameraStaticPosition());
        Assert.Equal(1.02f + (0.5f - 1.02f) / 10f, gameCamera.getCameraScale(), 4);

        PauseManager.Instance.setPause(true);
        var frozen = gameCamera.getCameraPosition();
        Frames(5);
        Assert.Equal(frozen, gameCamera.getCameraPosition());
        PauseManager.Instance.setPause(false);
        gameCamera.stopCamera();
        Frames(1);
        // One unpaused frame after stopCamera still moves the camera, while its static position
        // stays at the panorama point.
        Assert.NotEqual(frozen, gameCamera.getCameraPosition());
        Assert.Equal(new Vector2(3f, 4f), gameCamera.getCameraStaticPosition());

        gameCamera.forceSetPosition(new Vector2(-1f, -1f));
        gameCamera.setScale = 0.5f;
        Assert.Equal(new Vector2(-1f, -1f), gameCamera.getCameraPosition());
        // This follows the size rule asserted earlier, 3 / 0.5 * 2.5 = 15; forceSetPosition takes
        // effect without waiting for a frame.
        Assert.Equal(15f, camera.orthographicSize, 4);
    }

    // The shake flips every second frame and ends after about twice its time.
    [Fact]
    public void CameraQuakeShakesAroundThePointAndEnds()
    {
        var gameCamera = MakeCamera();
        gameCamera.cameraQuake(1f, 0.1f);
        Frames(1);
        Vector2 first = gameCamera.transform.localPosition;
        // The first shaken frame puts the camera exactly the first argument, 1, away from its rest
        // point.
        Assert.Equal(1f, Vector2.Distance(first, Vector2.zero), 4);
        Frames(1);
        Assert.Equal(first, (Vector2)gameCamera.transform.localPosition);
        Frames(1);
        // The third frame mirrors the offset through the rest point.
        Assert.Equal(first * -1, (Vector2)gameCamera.transform.localPosition);
        Frames(20);
        // After 23 frames in all, the quake of 0.1 has ended and the camera is back at the origin.
        Assert.Equal(Vector2.zero, (Vector2)gameCamera.transform.localPosition);
    }

    [Fact]
    public void LauncherStartsTheBossOncePerInitOnThePlayersContact()
    {
        BossBase boss = null;
        BossLauncher launcher = null;
        Collider2D player = null, other = null;
        Scene("BossScene", () =>
        {
            boss = Make<BossBase>();
            boss.gameObject.SetActive(false);
            launcher = Make<BossLauncher>(typeof(Collider2D));
            Host.Set(launcher, "bossObject", boss);
            Host.Set(launcher, "launcherColl", launcher.GetComponent<Collider2D>());
            player = Make<Collider2D>();
            // Only this collider goes on layer 8; the other stays on layer 0, and the asserts show
            // that only the layer 8 contact starts the boss.
            player.gameObject.layer = 8;
            other = Make<Collider2D>();
        });
        var trigger = launcher.GetComponent<Collider2D>();

        Host.Contact(other, trigger);
        Assert.False(boss.gameObject.activeSelf);
        Host.Contact(player, trigger);
        Assert.True(boss.gameObject.activeSelf);

        // Once started, the launcher ignores further contacts, even with the boss hidden again,
        // until Init is called.
        boss.gameObject.SetActive(false);
        Host.Contact(player, trigger);
        Assert.False(boss.gameObject.activeSelf);
        launcher.Init();
        Host.Contact(player, trigger);
        Assert.True(boss.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a TouchPanel on a RectTransform at (100, 50) and returns the list its EventCall
    /// listener fills, one "TYPE x,y" string per report.
    /// </summary>
    static List<string> Panel(bool anyUpdate, out TouchPanel panel)
    {
        TouchPanel made = null;
        Scene("PanelScene", () =>
        {
            made = new GameObject("panel", typeof(RectTransform), typeof(TouchPanel)).GetComponent<TouchPanel>();
            made.transform.position = new Vector3(100f, 50f, 0f);
            Host.Set(made, "anyUpdate", anyUpdate);
        });
        var reports = new List<string>();
        made.EventCall.AddListener((type, point) => reports.Add(type + " " + point.x + "," + point.y));
        panel = made;
        return reports;
    }

    [Fact]
    public void TouchPanelReportsPointerEventsInLocalSpace()
    {
        TouchPanel panel;
        var reports = Panel(false, out panel);
        Host.Pointer(panel.gameObject, "OnPointerDown", new Vector2(110f, 60f));
        Host.Pointer(panel.gameObject, "OnDrag", new Vector2(120f, 50f));
        Host.Pointer(panel.gameObject, "OnPointerExit", new Vector2(130f, 50f));
        // Points are reported relative to the panel's position: (110, 60) - (100, 50) = (10, 10).
        Assert.Equal(new[] { "PUSH 10,10", "HOLD 20,0", "RELEASE 30,0" }, reports);
        Assert.Equal(TouchPanel.Type.RELEASE, panel.getState());
    }

    [Fact]
    public void TouchPanelWithAnyUpdateReportsThroughPushUpdate()
    {
        TouchPanel panel;
        var reports = Panel(true, out panel);
        Host.Pointer(panel.gameObject, "OnPointerDown", new Vector2(110f, 60f));
        // With anyUpdate set, pointer events report nothing by themselves; reports come out only
        // when pushUpdate is called.
        Assert.Empty(reports);
        panel.pushUpdate();
        Host.Pointer(panel.gameObject, "OnDrag", new Vector2(120f, 50f));
        panel.pushUpdate();
        Host.Pointer(panel.gameObject, "OnPointerUp", new Vector2(130f, 50f));
        Assert.Equal(2, reports.Count);
        panel.pushUpdate();
        panel.pushUpdate();
        Assert.Equal(new[] { "PUSH 10,10", "HOLD 20,0", "RELEASE 30,0" }, reports);
        // After two more pushUpdate calls, the RELEASE report has come out and the state is back
        // at NOPUSH, where the panel without anyUpdate stays at RELEASE.
        Assert.Equal(TouchPanel.Type.NOPUSH, panel.getState());
    }

    [Fact]
    public void LanguageTextSetsFontsAndTextsOnEnable()
    {
        LanguageManager.Instance.setLanguage(LanguageManager.LanguageType.English);
        // English is chosen and every text is loaded before the scene is built, because the labels
        // are filled from them.
        LanguageManager.Instance.loadAll();
        Text[] texts = null, fontOnly = null;
        LanguageText label = null;
        Scene("LabelScene", () =>
        {
            label = Make<LanguageText>();
            label.gameObject.SetActive(false);
            Host.Set(label, "categoryName", "UI");
            Host.Set(label, "handleIDNames", new[] { "yes", "no" });
            Host.Set(label, "texts", texts = new[] { Make<Text>(), Make<Text>() });
            var other = Make<LanguageText>();
            Host.Set(other, "fontOnly", true);
            Host.Set(other, "texts", fontOnly = new[] { Make<Text>() });
            fontOnly[0].text = "kept";
        });
        // The font-only label sets its font as soon as the scene loads but keeps the text it had;
        // the inactive label has written nothing yet.
        Assert.Equal("kept", fontOnly[0].text);
        Assert.Equal("English", fontOnly[0].font.name);
        Assert.Null(texts[0].text);

        label.gameObject.SetActive(true);
        Assert.Equal(LanguageManager.Instance.getText(LanguageManager.UI.yes), texts[0].text);
        Assert.Equal(LanguageManager.Instance.getText(LanguageManager.UI.no), texts[1].text);
        // Assert.Same shows the label takes PrefabCacheManager's font object itself.
        Assert.Same(PrefabCacheManager.Instance.getFont(), texts[1].font);
    }

    [Theory]
    [InlineData(1450, 1000, false, true)]
    [InlineData(1920, 1080, false, false)]
    [InlineData(1920, 1080, true, true)]
    public void PadCameraMovesTheTablesCameraOnNarrowScreensOrWhenForced(int width, int height, bool forced, bool moved)
    {
        // 1450 x 1000 is a ratio of 1.45 and 1920 x 1080 about 1.78; only the narrower screen or
        // the forced flag moves the table camera.
        Host.ScreenResolution = new Resolution { width = width, height = height };
        Camera tableCamera = null;
        Scene("PadScene", () =>
        {
            var pad = Make<iOSPadCamera>(typeof(PolygonTable));
            Host.Set(pad.GetComponent<PolygonTable>(), "tableCamera", tableCamera = Make<Camera>());
            tableCamera.transform.position = new Vector3(0f, 0f, -10f);
            Host.Set(pad, "cameraPos", new Vector2(3f, 4f));
            Host.Set(pad, "forced", forced);
            Host.Set(pad, "v", 2f);
        });
        // A move copies cameraPos into x and y, keeps the camera's z of -10 and sets its local
        // scale's z to v; unmoved, that z keeps the default of 1.
        Assert.Equal(moved ? new Vector3(3f, 4f, -10f) : new Vector3(0f, 0f, -10f), tableCamera.transform.position);
        Assert.Equal(moved ? 2f : 1f, tableCamera.transform.localScale.z);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RomsRasShowsOnlyOnceYellowIsCleared(bool cleared)
    {
        SaveDataManager.Instance.getWorld(WorldObject.World.Yellow).worldCleared = cleared;
        RomsRas roms = Make<RomsRas>();
        // One frame lets RomsRas read Yellow's cleared flag and show or hide itself.
        Frames(1);
        Assert.Equal(cleared, roms.gameObject.activeSelf);
    }

    static string Label(float y)
    {
        // Single throws if no label, or more than one, sits at this y, so each readout needs its
        // own height.
        return Host.Labels.Where(l => l.Key.y == y).Select(l => l.Value).Single();
    }

    // At 0.0167 s a frame, the 30th frame ends the first half second: 30 / 0.501 = 59.88.
    [Fact]
    public void FpsIsAveragedOverHalfASecondAndTruncated()
    {
        Host.FrameTime = 0.0167f;
        Make<FPSChecker>();
        Frames(29);
        // 29 frames make 0.4843 s, short of the half second, so no average has been shown yet.
        Assert.Equal("0 fps", Label(0f));
        Frames(1);
        // 59.88 is cut to one decimal; rounding would have given 59.9.
        Assert.Equal("59.8 fps", Label(0f));
    }

    [Fact]
    public void DebugTimerCountsFramesBetweenTwoPressesOfT()
    {
        Make<FPSChecker>();
        Make<DebugTimer>();
        Frames(1);
        Assert.Equal("0 frames", Label(20f));
        Press(KeyCode.T);
        Frames(2);
        // The count includes the frame of the press, so the press and two frames read 3.
        Assert.Equal("3 frames", Label(20f));
        Press(KeyCode.T);
        Frames(2);
        // The second press stops the count, so two more frames still read 3.
        Assert.Equal("3 frames", Label(20f));
        Press(KeyCode.T);
        // A third press starts again and reads 1 at once, counting its own frame.
        Assert.Equal("1 frames", Label(20f));
    }

    [Fact]
    public void DebugReadoutsAreOffOutsideDebugBuilds()
    {
        Host.DebugBuild = false;
        var fps = Make<FPSChecker>();
        var timer = Make<DebugTimer>();
        Frames(1);
        // Outside debug builds, both readouts deactivate their objects within the first frame and
        // draw no label.
        Assert.False(fps.gameObject.activeSelf);
        Assert.False(timer.gameObject.activeSelf);
        Assert.Empty(Host.Labels);
    }

    [Fact]
    public void DebugValueShowsThePlayersHorizontalVelocity()
    {
        Host.FrameTime = 0.5f;
        var player = Make<PlayerUpdate>();
        Text text = null;
        Scene("ValueScene", () => Host.Set(Make<DebugValue>(), "text", text = Make<Text>()));
        Frames(1);
        player.transform.position = new Vector3(1f, 5f, 0f);
        Frames(1);
        // The player moved 1 in x during a 0.5 s frame, 1 / 0.5 = 2; the move of 5 in y is not
        // counted.
        Assert.Equal("2", text.text);
    }
}
