/*
 * Checks that the save files round-trip. savedata and LoadPlayer carry the graphics value,
 * saveplayer and the two powerball loaders carry 18 collected flags, and the level and title
 * screen read files written by an earlier run. Files land in the temporary
 * Application.persistentDataPath each test sets. Engine.Reset starts a second run inside the same
 * test, which is expected to find the first run's files.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TMPro;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    /// <summary>
    /// The flags are numbered fields, so these helpers read and write them by name through
    /// reflection.
    /// </summary>
    static void SetFlag(object target, string field, bool value) => target.GetType().GetField(field).SetValue(target, value);
    static bool Flag(object source, string field) => (bool)source.GetType().GetField(field).GetValue(source);

    [Fact]
    public void Settings_that_savedata_writes_are_what_LoadPlayer_reads()
    {
        titlescreen title = Scenes.Title();
        title.dropdown.value = 2;
        savesystem.savedata(title);
        Assert.Equal(2, savesystem.LoadPlayer().Graphicsvalue);
    }

    [Fact]
    public void The_18_flags_that_saveplayer_writes_are_read_back_by_the_loaders()
    {
        var all = new GameObject().AddComponent<allpowerballs>();
        // Every third flag is true, so a loader that mixed up indices would fail.
        for (int i = 1; i <= 18; i++) SetFlag(all, $"powerball{i}iscollected", i % 3 == 0);
        savesystem.saveplayer(all);
        var restored = new GameObject().AddComponent<saveandloadpowerballs>();
        restored.loadpowerballs();
        // Both powerball loaders and the restored component must report the same pattern.
        foreach (powerballsavedata data in new[] { savesystem.LoadPlayerpowerballs(), savesystempowerball.LoadPlayer() })
            for (int i = 1; i <= 18; i++)
            {
                Assert.Equal(i % 3 == 0, Flag(data, "powerball" + i));
                Assert.Equal(i % 3 == 0, Flag(restored, $"powerball{i}iscollected"));
            }
    }

    [Fact]
    public void A_file_holding_another_type_is_refused()
    {
        // A file holding allsavedata under the powerball file name must make the powerball loader
        // throw SerializationException.
        using (var stream = File.Create(Application.persistentDataPath + "/Galpa2.Gap"))
            new BinaryFormatter().Serialize(stream, new allsavedata(Scenes.Title(), new GameObject().AddComponent<allpowerballs>()));
        Assert.Throws<SerializationException>(() => savesystem.LoadPlayerpowerballs());
    }

    [Fact]
    public void Balls_collected_in_one_run_are_collected_parked_and_counted_in_the_next()
    {
        Scenes.Powerballs();
        Scenes.Player(default);
        Frame();
        // The first frame already writes Galpa2.Gap, before any ball is touched.
        Assert.True(File.Exists(Application.persistentDataPath + "/Galpa2.Gap"));
        Touch(Named("powerball2"));
        Touch(Named("powerball5"));
        Wait(3.1f);

        Engine.Reset();
        Scenes.Powerballs();
        Frame();
        var number = Named("powerballnumber").GetComponent<powerballnumber>();
        Assert.Equal("2", number.mtext.text);
        // In the next run, balls 2 and 5 read as collected, sit at the origin and are hidden, the
        // rest stay visible, and the count shows 2.
        for (int i = 1; i <= 18; i++)
        {
            GameObject ball = Named("powerball" + i);
            bool collected = i == 2 || i == 5;
            Assert.Equal(collected, ball.GetComponent<powerball>().iscollected);
            Assert.Equal(collected, ball.transform.position.Equals(Vector3.zero));
            Assert.Equal(!collected, ball.GetComponent<MeshRenderer>().enabled);
        }
    }

    [Fact]
    public void Title_screen_starts_without_a_file_and_puts_a_saved_graphics_value_back()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output is captured over the first frame to check that a missing save file logs
        // no exception.
        Console.SetOut(log);
        titlescreen title = Scenes.Title();
        Frame();
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", log.ToString());
        title.dropdown.value = 2;
        title.SavePlayer();

        // The second run must put back value 2 and quality 5, which matches the dropdown's
        // on-change level for value 2.
        Engine.Reset();
        title = Scenes.Title();
        Frame();
        Assert.Equal(2, title.dropdown.value);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void Speedrun_timer_counts_from_no_ball_and_stops_at_maxpowerballs()
    {
        var number = new GameObject("powerballnumber").AddComponent<powerballnumber>();
        speedruntimer timer = Scenes.Timer();
        var text = Named("timer").GetComponent<TextMeshProUGUI>();
        Frame();
        // The timer text stays hidden until speedrun, which starts the timer while the ball count
        // is 0. 62.5 s then shows as 00:01:02.
        Assert.False(text.enabled);
        timer.speedrun();
        Assert.True(text.enabled);
        Wait(62.5f);
        Assert.Equal("00:01:02", text.text);
        // At 18 balls, canspeedrun turns off and the text freezes.
        number.powerball = 18;
        Frame();
        Assert.False(timer.canspeedrun);
        string stopped = text.text;
        Wait(2);
        Assert.Equal(stopped, text.text);
    }

    [Fact]
    public void Speedrun_does_not_start_after_a_ball()
    {
        // With one ball already counted, speedrun leaves the timer off and hidden.
        new GameObject("powerballnumber").AddComponent<powerballnumber>().powerball = 1;
        speedruntimer timer = Scenes.Timer();
        Frame();
        timer.speedrun();
        Wait(1);
        Assert.False(timer.canspeedrun);
        Assert.False(Named("timer").GetComponent<TextMeshProUGUI>().enabled);
    }
}
