// The game's jobs, played as the player would through the scenes that the example builds, reading what it prints.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Jobs
{
    /// <summary>
    /// Console output from the constructor on, so each test can read everything the frames printed.
    /// </summary>
    readonly StringWriter screen = new StringWriter();
    float deltaTime = 0.1f;

    /// <summary>
    /// xUnit makes a new Jobs for each test, but static fields last for the whole run, so the saved
    /// prefs, the live objects and the scripts' statics are set back here; SetOut comes before
    /// Begin so the title's first screen is caught.
    /// </summary>
    public Jobs()
    {
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Engine.objects.Clear();
        audio.AudioLoad = 1;
        score.gamescore = 0;
        jikan.nokoritime = 60;
        Console.SetOut(screen);
        Program.Begin();
    }

    // One frame a line; returns what the frames printed.
    string Play(params string[] lines)
    {
        // Only text after this mark belongs to this call's frames.
        var from = screen.ToString().Length;
        foreach (var line in lines)
        {
            Program.Step(line, deltaTime);
        }
        return screen.ToString().Substring(from);
    }

    string GameOver()
    {
        // Space leaves the title and the empty frame lets the stage settle. A first-stage pillar
        // is 2 to 9 high, so answering 100 gives an error of at least 91, more than the 20 life
        // the stage starts with.
        return Play("key space", "", "type 100", "key space");
    }

    [Fact]
    public void TitleTurnsAndItsBgmPlaysOnceIntoTheStageAndBack()
    {
        deltaTime = 1;
        Assert.Contains("Title: position (0, 0, 0) rotation (0, 0.04, 0, 1)", Play(""));
        Assert.Contains("scene: stage", Play("key space"));
        GameOver();
        Assert.Contains("scene: start", Play("click titleback"));
        // The start scene loads twice but the BGM starts only once in the whole run.
        Assert.Single(Regex.Matches(screen.ToString(), "AudioSource audio: Play"));
        // The first title's audio object outlives the scene changes and the second title builds
        // another, so two share the name.
        Assert.Equal(2, Engine.objects.Count(o => o.name == "audio"));
    }

    [Fact]
    public void HowToPlayOpensAndCloses()
    {
        // Closing the panel while it is already closed changes nothing on screen.
        Assert.DoesNotContain("asobikataT1", Play("click tojiru"));
        var open = Play("click asobikata");
        Assert.Contains("asobikataT1: 柱の高さ", open);
        Assert.Contains("tojiruT: 閉じる", open);
        Assert.Contains("buttons: asobikata tojiru", open);
        var closed = Play("click tojiru");
        Assert.Contains("asobikataT1: -", closed);
        Assert.Contains("tojiruT: -", closed);
    }

    [Fact]
    public void EachKeyDropsItsCubeOnceAPress()
    {
        // Z held over two frames counts as one press; after the empty frame releases it, the last
        // frame's z drops the second R, beside one cube for each other key.
        Play("key z", "key z", "", "key z x c v b n m");
        var cubes = Engine.objects.Where(o => o.name.EndsWith("Cube(Clone)")).ToList();
        Assert.Equal("R R O Y G B N P", string.Join(" ", cubes.Select(c => c.name[0])));
        Assert.All(cubes, c => Assert.Equal(10, c.transform.position.y));
        Assert.All(cubes, c => Assert.InRange(c.transform.position.x, -4, 3));
    }

    [Fact]
    public void StageSetsUpPillarHintCubeAndCamera()
    {
        Play("key space", "");
        var h = hashirasyutugen.takasa;
        Assert.InRange(h, 2, 9);
        var pillar = GameObject.Find("Hashira(Clone)").transform;
        // The pillar's centre at half its height puts its foot at y 0.
        Assert.Equal((1, h, 1, h / 2), (pillar.localScale.x, pillar.localScale.y, pillar.localScale.z, pillar.position.y));
        Assert.InRange(GameObject.Find("hintcube").transform.position.y, 10, 15);
        var c = ((cameracontroller)GameObject.Find("cameracontroller").scripts[0]).cameraY;
        // For h 6 the expected z is -9.5 - c - 2 * 1.5 = -12.5 - c; the 4 is the number of decimal
        // places compared.
        Assert.Equal(h < 5 ? -10 - c : -9.5f - c - (h - 4) * 1.5f, GameObject.Find("Camera").transform.position.z, 4);
    }

    [Fact]
    public void LaterStagesHaveWiderPillars()
    {
        Play("key space", "");
        // Each row gives life.stagecount, the allowed pillar heights and the widest allowed width;
        // the old pillar is destroyed and Start is run again so a new one is built for that count.
        foreach (var (stage, low, high, widest) in new[] { (9, 4, 14, 2), (19, 6, 19, 3), (29, 8, 29, 4) })
        {
            life.stagecount = stage;
            MonoBehaviour.Destroy(GameObject.Find("Hashira(Clone)"));
            GameObject.Find("hashirasyutugen").SendMessage("Start");
            var scale = GameObject.Find("Hashira(Clone)").transform.localScale;
            Assert.InRange(scale.y, low, high);
            Assert.InRange(scale.x, 1, widest);
        }
    }

    [Fact]
    public void AnswersAreScoredAndTakenFromLife()
    {
        Play("key space", "");
        // An exact answer scores 5000, raises life from 20 to 22, moves to STAGE2 and adds time,
        // so the clock ends up above its 60 start.
        var just = Play("type " + hashirasyutugen.takasa, "click tugi");
        Assert.Contains("Sabun: ジャスト!!", just);
        Assert.Contains("scoretext: SCORE  :005000", just);
        Assert.Contains("nokori: 残り体力:22", just);
        Assert.Contains("stage: STAGE2", just);
        Assert.InRange(jikan.nokoritime, 61.5f, 62);
        Assert.Equal(1, gameover.Just);
        // Off by 3 adds 700 and takes 3 life; off by 12 below adds just 1.
        var over = Play("type " + (hashirasyutugen.takasa + 3), "key space", "");
        Assert.Contains("Sabun: 誤差　+3", over);
        Assert.Contains("scoretext: SCORE  :005700", over);
        Assert.Contains("nokori: 残り体力:19", over);
        var under = Play("type " + (hashirasyutugen.takasa - 12), "key space", "");
        Assert.Contains("Sabun: 誤差　-12", under);
        Assert.Contains("scoretext: SCORE  :005701", under);
        Assert.Contains("stage: STAGE4", under);
        Assert.Contains("kaitouran: abc", Play("type abc"));
        // An answer that is no number only empties the field: no result line, and the pillar is
        // not replaced.
        var nothing = Play("key space");
        Assert.Contains("kaitouran: \n", nothing);
        Assert.DoesNotContain("Sabun", nothing);
        Assert.Single(Engine.objects, o => o.name == "Hashira(Clone)");
    }

    [Fact]
    public void ScoreShows999999FromTenMillionOn()
    {
        Play("key space");
        score.gamescore = 10000000;
        Assert.Contains("scoretext: SCORE  :999999", Play(""));
    }

    [Fact]
    public void TimerCountsDownToTheGameOverPanel()
    {
        Play("key space");
        deltaTime = 10;
        // Two frames of 10 seconds take the 60-second clock to 50; two more of 50 would go below
        // zero, but it stops at 0.0 and the game-over panel shows.
        Assert.Contains("time: 残り時間:50", Play("", ""));
        deltaTime = 50;
        var over = Play("", "");
        Assert.Contains("time: 残り時間:0.0", over);
        Assert.Contains("GameoverText: 結果:000000点", over);
        Assert.Contains("buttons: retry titleback tugi", over);
    }

    [Fact]
    public void GameOverAtNoLifeShowsAndKeepsTheHighScore()
    {
        var over = GameOver();
        Assert.Contains("nokori: 残り体力:0", over);
        Assert.Contains("GameoverText: 結果:000001点", over);
        Assert.Contains("JustText: ジャスト:0回", over);
        Assert.Contains("HighScoreText: ハイスコア:000001点", over);
        deltaTime = 100;
        var left = jikan.nokoritime;
        // After game over, a 100-second frame leaves the clock where it was.
        Play("");
        Assert.Equal(left, jikan.nokoritime);
        // The retry scores 0 but the high score stays at 1, because it is kept in the prefs file.
        var lower = Play("click retry", "", "");
        Assert.Contains("GameoverText: 結果:000000点", lower);
        Assert.Contains("HighScoreText: ハイスコア:000001点", lower);
    }

    [Fact]
    public void RetryStartsStageOneAfresh()
    {
        Play("key space", "", "type " + hashirasyutugen.takasa, "click tugi");
        // A reload would empty Program's screen and print "scene: stage" again, so no scene line
        // means a retry before game over loads nothing.
        Assert.DoesNotContain("scene", Play("click retry"));
        GameOver();
        var again = Play("click retry", "");
        Assert.Contains("scene: stage", again);
        Assert.Contains("stage: STAGE1", again);
        Assert.Contains("nokori: 残り体力:20", again);
        Assert.Contains("scoretext: SCORE  :000000", again);
        Assert.Contains("time: 残り時間:60", again);
        Assert.DoesNotContain("GameoverText", again);
    }

    [Fact]
    public void TitlebackResetsAndShowsTheTitle()
    {
        Play("key space", "", "type " + hashirasyutugen.takasa, "click tugi");
        GameOver();
        Assert.Contains("scene: start", Play("click titleback"));
        // After going back to the title, a new game starts with the stage, life, score and time at
        // their first values again.
        var again = Play("key space", "");
        Assert.Contains("stage: STAGE1", again);
        Assert.Contains("nokori: 残り体力:20", again);
        Assert.Contains("scoretext: SCORE  :000000", again);
        Assert.Contains("time: 残り時間:60", again);
    }
}
