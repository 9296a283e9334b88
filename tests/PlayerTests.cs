/*
 * Covers the title screen, the quality dropdown, walking, jumping, punching, checkpoints, springs,
 * wall jumps, the follow camera and the pause menu. Input is faked by filling Input.buttons,
 * Input.axes, Input.keys and Input.mouse before stepping frames. Scene loads are replaced by
 * entries in SceneManager.scenes, so a loaded index can be checked without building a level. Most
 * assertions are timing windows counted in 1/60 s frames, such as a punch still on at 1.2 s and
 * off by 1.4 s.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void Title_screen_opens_the_menu_after_five_seconds_then_settings_start_and_quit()
    {
        // Registering a no-op for scene 1 lets startgame load it and the test read the loaded
        // index.
        SceneManager.scenes[1] = () => { };
        // A zero time scale set before the title starts must be back to 1 after its first frame.
        Time.timeScale = 0;
        titlescreen title = Scenes.Title();
        Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(title.settings.activeSelf);
        Assert.Equal("title screen camera", title.cameraanimation.clip);
        // At about 4.8 s, Submit leaves the press-start text showing. About 0.3 s later, past five
        // seconds, Submit hides that text, shows the buttons, selects buttonselect and leaves the
        // Galpa2.Gal file.
        Wait(4.8f);
        Press("Submit");
        Assert.True(title.presstarttext.activeSelf);
        Wait(0.3f);
        Press("Submit");
        Assert.False(title.presstarttext.activeSelf);
        Assert.True(title.buttons.activeSelf);
        Assert.Same(title.buttonselect, Button.selected);
        Assert.True(File.Exists(Application.persistentDataPath + "/Galpa2.Gal"));

        // setting swaps the buttons for the settings panel and selects settingbutton.
        title.setting();
        Assert.True(title.settings.activeSelf);
        Assert.False(title.buttons.activeSelf);
        Assert.Same(title.settingbutton, Button.selected);
        title.startgame();
        Frame();
        Assert.Equal(1, SceneManager.loadedScene);
        title.endgame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Dropdown_sets_the_quality_each_frame_and_on_change()
    {
        titlescreen title = Scenes.Title();
        // Each row holds a dropdown value, the quality level one frame sets, and the level
        // OnDropDownChange sets. Value 0 gives 1 per frame but 3 on change, while values 1 and 2
        // give 4 and 5 both ways.
        foreach (var (value, eachFrame, onChange) in new[] { (0, 1, 3), (1, 4, 4), (2, 5, 5) })
        {
            title.dropdown.value = value;
            Frame();
            Assert.Equal(eachFrame, QualitySettings.GetQualityLevel());
            title.OnDropDownChange(title.dropdown);
            Assert.Equal(onChange, QualitySettings.GetQualityLevel());
        }
    }

    [Fact]
    public void Player_walks_and_runs_along_the_pivots_yaw_and_turns_its_model()
    {
        movement player = Scenes.Player(default);
        Scenes.Camera(player);
        Frame();
        // With the pivot at yaw 90, forward input moves the player along +x at speed / 60 per
        // frame. The speed is 30 walking and 50 with LeftShift held or with the "run button" axis
        // at -1.
        player.pivot.rotation = Quaternion.Euler(0, 90, 0);
        Input.axes["Vertical"] = 1;
        void Moves(float speed)
        {
            // The first frame lets a new input take effect before the measured frame.
            Frame();
            Vector3 at = player.transform.position;
            Frame();
            Near(at + V(speed / 60, 0, 0), player.transform.position);
        }
        Moves(30);
        Input.keys.Add(KeyCode.LeftShift);
        Moves(50);
        Input.keys.Clear();
        Input.axes["run button"] = -1;
        Moves(50);
        Wait(1);
        // After a second, the model faces yaw 90 and the animator holds grounded and a Speed of 1.
        Assert.Equal(90, player.playerModel.transform.eulerAngles.y, 0);
        Assert.Equal(true, player.anim.parameters["isGrounded"]);
        Assert.Equal(1f, player.anim.parameters["Speed"]);
    }

    [Fact]
    public void Jump_lifts_the_player_with_its_wings_and_gravity_brings_it_back_to_the_ground()
    {
        movement player = Scenes.Player(default);
        Frame();
        Press("Jump");
        // The expected height after the one-frame Press is (10 minus 2 × 9.81 / 60) / 60, about
        // 0.161.
        Assert.Equal((10 - 9.81f * 2 / 60) / 60, player.transform.position.y, 3);
        Assert.False(player.controller.isGrounded);
        // While airborne the wings show; within 1.2 s the player is back at y 0 and grounded.
        Assert.True(player.wings.activeSelf);
        Wait(1.2f);
        Assert.Equal(0, player.transform.position.y);
        Assert.True(player.controller.isGrounded);
        Wait(3);
        // After 3 s standing, a drop from y 5 must start slowly, so no fall speed may build up
        // while grounded.
        player.transform.position = V(0, 5, 0);
        Frame();
        Assert.True(player.transform.position.y > 4.9f, "standing must not store a fall speed");
    }

    [Fact]
    public void Punch_needs_canpunch_and_lasts_1_3_seconds()
    {
        movement player = Scenes.Player(default);
        Frame();
        // With canpunch false, the punch button never sets ispunching.
        player.canpunch = false;
        Input.mouse = true;
        Press("punch");
        Assert.False(player.anim.parameters.ContainsKey("ispunching"));
        player.canpunch = true;
        Press("punch");
        Assert.Equal(true, player.anim.parameters["ispunching"]);
        Assert.False(player.otheranimation);
        // The punch lasts between 1.2 and 1.4 s. otheranimation is false during it and true
        // afterwards.
        Wait(1.2f);
        Assert.Equal(true, player.anim.parameters["ispunching"]);
        Wait(0.2f);
        Assert.Equal(false, player.anim.parameters["ispunching"]);
        Assert.True(player.otheranimation);
        // Once the punch has ended, setting the mouse flag and stepping one frame starts another.
        Input.mouse = true;
        Frame();
        Assert.Equal(true, player.anim.parameters["ispunching"]);
    }

    [Fact]
    public void Checkpoint_is_where_lava_and_an_enemy_send_the_player_back()
    {
        // A no-op scene 0 lets backtotitlescreen load it and the test check the index.
        SceneManager.scenes[0] = () => { };
        movement player = Scenes.Player(default);
        GameObject checkpoint = Scenes.Trigger("checkpoint", tag: "checkpoint");
        GameObject lava = Scenes.Trigger("lava", tag: "lava"), enemy = Scenes.Trigger("enemy", tag: "enemy");
        Frame();
        player.transform.position = V(5, 0, 0);
        // The checkpoint is taken where the player stands, (5, 0, 0), and plays the player's
        // sound. Lava and an enemy then each send the player back there.
        Touch(checkpoint);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        foreach (GameObject hazard in new[] { lava, enemy })
        {
            player.transform.position = V(9, 0, 9);
            Touch(hazard);
            Near(V(5, 0, 0), player.transform.position);
        }
        // With otheranimation false, an enemy touch leaves the player in place.
        player.otheranimation = false;
        player.transform.position = V(9, 0, 9);
        Touch(enemy);
        Near(V(9, 0, 9), player.transform.position);
        player.backtotitlescreen();
        Frame();
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Fact]
    public void Spring_bounces_only_an_airborne_player()
    {
        movement player = Scenes.Player(default);
        GameObject spring = Scenes.Trigger("spring", tag: "spring");
        Frame();
        // A grounded player stays at y 0 after the spring, while one raised to y 5 rises on
        // touching it.
        Touch(spring);
        Frame();
        Assert.Equal(0, player.transform.position.y);
        player.transform.position = V(0, 5, 0);
        Frame();
        float y = player.transform.position.y;
        Touch(spring);
        Frame();
        Assert.True(player.transform.position.y > y);
    }

    [Fact]
    public void Wall_jump_needs_a_collision_to_have_ended_or_a_landing_first()
    {
        movement player = Scenes.Player(V(0, 5, 0));
        // A wall hit facing -x, delivered while Jump is held.
        var hit = new ControllerColliderHit { normal = V(-1, 0, 0) };
        Frame();
        // Each case sends the hit after a different event. With nothing before it, no jump
        // follows; after OnCollisionExit or after a landing, the next frame lifts the player.
        // canwalljump ends false in all three cases.
        foreach (string before in new[] { "nothing", "a collision's end", "a landing" })
        {
            if (before == "a collision's end") player.gameObject.SendMessage("OnCollisionExit", new Collision());
            if (before == "a landing")
            {
                // Two seconds let the player fall and land before it is raised again.
                Wait(2);
                player.transform.position = V(0, 5, 0);
                Frame();
            }
            Input.buttons.Add("Jump");
            player.gameObject.SendMessage("OnControllerColliderHit", hit);
            Input.buttons.Clear();
            float y = player.transform.position.y;
            Frame();
            Assert.Equal(before != "nothing", player.transform.position.y > y);
            Assert.False(player.canwalljump);
        }
    }

    [Fact]
    public void Camera_follows_turns_and_holds_its_pitch_above_the_target()
    {
        movement player = Scenes.Player(default);
        CameraController camera = Scenes.Camera(player);
        Frame();
        // The pivot is detached, and the camera starts at (0, 5, -10). That is 125 squared units
        // from the player, since 5 squared plus 10 squared is 125.
        Assert.Null(player.pivot.parent);
        Near(V(0, 5, -10), camera.transform.position);
        // One frame of Mouse X at 1 turns the pivot to yaw 5, keeps the distance, and leaves the
        // camera looking at the player.
        Input.axes["Mouse X"] = 1;
        Frame();
        Assert.Equal(5, player.pivot.eulerAngles.y, 2);
        Assert.Equal(125, (camera.transform.position - player.transform.position).magnitude * (camera.transform.position - player.transform.position).magnitude, 2);
        Near((player.transform.position - camera.transform.position).normalized, camera.transform.forward);

        Input.axes["Mouse X"] = 0;
        Input.axes["Mouse Y"] = -5;
        // Thirty frames of Mouse Y at -5 stop the pitch at 45, and at 5 they stop it at 315, which
        // is -45. At that limit the camera sits at y -0.5.
        Wait(0.5f);
        Assert.Equal(45, player.pivot.eulerAngles.x, 2);
        Input.axes["Mouse Y"] = 5;
        Wait(0.5f);
        Assert.Equal(315, player.pivot.eulerAngles.x, 2);
        Assert.Equal(-0.5f, camera.transform.position.y, 3);
        // invertY reverses the pitch direction, so the same input returns the pitch to 45.
        camera.invertY = true;
        Wait(0.5f);
        Assert.Equal(45, player.pivot.eulerAngles.x, 2);
    }

    [Fact]
    public void Pause_freezes_waits_and_motion_until_Submit_or_Resume()
    {
        pausemenu menu = Scenes.Pause();
        movement player = Scenes.Player(default);
        Frame();
        Assert.False(menu.pausedmenu.activeSelf);
        // The punch starts before the pause. While paused, 2 s of waiting neither moves the player
        // nor ends the punch.
        Press("punch");
        Press("Submit");
        Assert.True(menu.pausedmenu.activeSelf);
        Assert.Same(menu.primaryButton, Button.selected);
        Assert.Equal(0, Time.timeScale);
        Input.axes["Vertical"] = 1;
        Vector3 at = player.transform.position;
        Wait(2);
        Near(at, player.transform.position);
        Assert.Equal(true, player.anim.parameters["ispunching"]);
        Press("Submit");
        Assert.False(menu.pausedmenu.activeSelf);
        // After unpausing, 1.4 s ends the punch, and forward input moves the player more than 30
        // along z.
        Wait(1.4f);
        Assert.Equal(false, player.anim.parameters["ispunching"]);
        Assert.True(player.transform.position.z > at.z + 30);
        // Submit pauses again, and Resume must clear the menu, the time scale and GameIsPaused.
        Press("Submit");
        menu.Resume();
        Assert.False(menu.pausedmenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pausemenu.GameIsPaused);
    }
}
