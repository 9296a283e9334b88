/*
 * Checks the pickups and level objects that react to the player's touch: coins, red coins, the
 * shop item, powerballs, the laser gun, power-ups, a moving platform, teleporters and a voice
 * clip. Many tests touch an object twice in a row to prove it counts once, then step frames with
 * Wait to check timed effects. Timed limits are read as windows, such as still on at 2.9 s and
 * gone by 3.1 s. Copies made at run time carry the "(Clone)" suffix, so a spawned effect can be
 * told from its template by name.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
    [Fact]
    public void Coin_counts_once_and_its_effect_copy_goes_after_its_lifetime()
    {
        Scenes.Player(default);
        coincount counter = Scenes.Coins(V(0, 0, 3));
        Frame();
        Touch(Named("coin1"));
        // The second touch, in the same frame, must not count again, so the counter stays at 1.
        Touch(Named("coin1"));
        Assert.Equal(1, counter.coincounter);
        // The counter's text is only expected to change after a frame, not at the touch itself.
        Frame();
        Assert.Equal("1", counter.mtext.text);
        Assert.Null(Named("coin1"));
        GameObject effect = Named("coineffect(Clone)");
        Near(V(0, 0, 3), effect.transform.position);
        Assert.True(effect.GetComponent<AudioSource>().isPlaying);
        // 1.1 s is 66 frames; by then the effect clone must be gone while the "coineffect"
        // template stays.
        Wait(1.1f);
        Assert.Null(Named("coineffect(Clone)"));
        Assert.NotNull(Named("coineffect"));
    }

    [Fact]
    public void Red_coin_leaves_one_effect_and_the_tag_list_shrinks()
    {
        Scenes.Player(default);
        redcoin list = Scenes.RedCoins(V(0, 0, 3), V(0, 0, 6));
        Frame();
        Assert.Equal(2, list.list.Length);
        Touch(Named("redcoin1"));
        // Two touches must still leave a single effect clone.
        Touch(Named("redcoin1"));
        Assert.Single(Engine.objects, o => o.name == "redcoineffect(Clone)");
        // 0.05 s rounds to 3 frames, after which the list holds only the untouched redcoin2.
        Wait(0.05f);
        Assert.Equal(new[] { Named("redcoin2") }, list.list);
    }

    [Fact]
    public void Shop_sells_for_enough_coins_then_toggles_after_leaving()
    {
        movement player = Scenes.Player(default);
        item shop = Scenes.Shop(Scenes.Coins(), player.gameObject, V(0, 0, 3));
        Frame();
        shop.coins.coincounter = 2;
        // With 2 coins the purchase fails and nothing is taken; 3 coins buy the item and leave the
        // counter at 0.
        Touch(shop.gameObject);
        Assert.False(shop.isbought);
        Assert.Equal(2, shop.coins.coincounter);
        shop.coins.coincounter = 3;
        Touch(shop.gameObject);
        Assert.Equal(0, shop.coins.coincounter);
        Assert.True(shop.GetComponent<AudioSource>().isPlaying);
        // From this touch on, the item is worn. Each Leave followed by a Touch flips between the
        // worn playeritem and the displayed storeitem, as the true, false, true rows check.
        Touch(shop.gameObject);
        foreach (bool wearing in new[] { true, false, true })
        {
            Assert.Equal(wearing, shop.playeritem.activeSelf);
            Assert.Equal(!wearing, shop.storeitem.activeSelf);
            Leave(shop.gameObject);
            Touch(shop.gameObject);
        }
    }

    [Fact]
    public void Powerball_is_counted_once_with_its_message_for_3_seconds()
    {
        Scenes.Player(default);
        Scenes.Powerballs();
        Frame();
        GameObject ball = Named("powerball1");
        var message = Named("message").GetComponent<TextMeshProUGUI>();
        // The doubled touch must leave the count at "1". The ball is hidden, its sound plays, and
        // it is parked at the origin.
        Touch(ball);
        Touch(ball);
        Assert.Equal("1", Named("powerballnumber").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("powerball 1 collected!", message.text);
        Assert.False(ball.GetComponent<MeshRenderer>().enabled);
        Assert.True(ball.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Vector3.zero, ball.transform.position);
        // The message stays for 2.9 s and is empty by 3.1 s.
        Wait(2.9f);
        Assert.Equal("powerball 1 collected!", message.text);
        Wait(0.2f);
        Assert.Equal("", message.text);

        var canvas = Named("powerballcanvas").GetComponent<powerballcanvas>();
        canvas.mtext.text = "shown";
        // Called directly, collected clears whatever text the canvas shows, between 0.9 and 1.1 s
        // later.
        canvas.collected();
        Wait(0.9f);
        Assert.Equal("shown", canvas.mtext.text);
        Wait(0.2f);
        Assert.Equal("", canvas.mtext.text);
    }

    [Fact]
    public void Laser_gun_fires_bullet_copies_while_ammo_is_above_1()
    {
        movement player = Scenes.Player(default);
        lazergun gun = Scenes.Gun(player, V(0, 0, 3));
        GameObject pickup = Named("lazergunitem");
        Frame();
        Touch(pickup);
        // Two touches give 10 ammo, not 20. Holding the gun turns punching off and hides the
        // pickup, which shows again within 3.1 s.
        Touch(pickup);
        Assert.Equal(10, gun.ammo);
        Assert.True(gun.thing.enabled);
        Assert.False(player.canpunch);
        Assert.False(pickup.GetComponent<MeshRenderer>().enabled);
        Wait(3.1f);
        Assert.True(pickup.GetComponent<MeshRenderer>().enabled);

        // Each Press steps one frame. Ten presses fire nine bullets because ammo falls from 10 to
        // 1, and the last press finds it no longer above 1. That press gives punching back and
        // switches the gun off.
        for (int i = 0; i < 10; i++) Press("punch");
        GameObject[] copies = Engine.objects.Where(o => o.name == "bullet(Clone)").ToArray();
        Assert.Equal(9, copies.Length);
        Assert.Equal(1, gun.ammo);
        Assert.True(player.canpunch);
        Assert.False(gun.thing.enabled);
        Assert.False(Named("bullet").GetComponent<MeshRenderer>().enabled);
        Assert.True(copies[0].GetComponent<MeshRenderer>().enabled);
        // The template "bullet" stays hidden while the copies show, and the first copy is more
        // than 2 units ahead of it in z.
        Assert.True(copies[0].transform.position.z > Named("bullet").transform.position.z + 2);

        // A copy touching the gun or the player survives. Touching another object, here the
        // pickup, removes it within a frame.
        Touch(gun.gameObject, copies[0]);
        Touch(player.gameObject, copies[0]);
        Frame();
        Assert.Contains(copies[0], Engine.objects);
        Touch(pickup, copies[0]);
        Frame();
        Assert.DoesNotContain(copies[0], Engine.objects);
    }

    [Fact]
    public void Power_ups_speed_shrink_and_fly_and_come_back_after_3_seconds()
    {
        movement player = Scenes.Player(default);
        Scenes.PowerUps(player, V(0, 0, 3));
        GameObject fries = Named("speedfries"), chips = Named("srinkchips"), wings = Named("wingspowerup");
        Frame();
        Touch(fries);
        // Fries set both speeds to 100. A second touch while the effect runs must not overwrite
        // the 30 set by hand.
        Assert.Equal(100, player.normalspeed);
        Assert.Equal(100, player.runingspeed);
        Assert.False(Named("fries").activeSelf);
        player.normalspeed = 30;
        Touch(fries);
        Assert.Equal(30, player.normalspeed);
        Touch(chips);
        // Chips shrink the player to 0.3 and hide both the chips and their text.
        Assert.Equal(V(0.3f, 0.3f, 0.3f), player.transform.localScale);
        Assert.False(chips.GetComponent<MeshRenderer>().enabled || Named("chipstext").GetComponent<MeshRenderer>().enabled);
        // Each wing touch sets canfly again, even the second one, made after the wings are already
        // hidden.
        for (int i = 0; i < 2; i++)
        {
            player.canfly = false;
            Touch(wings);
            Assert.True(player.canfly);
        }
        Assert.False(wings.GetComponent<MeshRenderer>().enabled);
        Touch(Named("speedfriespowerball"));
        Assert.Equal("speed fries moving platform", Named("speedfriespowerball").GetComponent<Animation>().clip);

        Wait(2.1f);
        // After 2.1 s the scale is pinned at 0.59392. By about 3.1 s, the fries and the other
        // hidden pickups are back.
        Assert.Equal(V(0.59392f, 0.59392f, 0.59392f), player.transform.localScale);
        Wait(1);
        Assert.True(Named("fries").activeSelf);
        Assert.True(chips.GetComponent<MeshRenderer>().enabled && wings.GetComponent<MeshRenderer>().enabled);
        Touch(fries);
        Assert.Equal(100, player.normalspeed);
        // A fresh fries touch lasts under 5.1 s, after which the speeds read 30 and 50.
        Wait(5.1f);
        Assert.Equal(30, player.normalspeed);
        Assert.Equal(50, player.runingspeed);
    }

    [Fact]
    public void Moving_platform_carries_the_player_until_it_leaves()
    {
        movement player = Scenes.Player(default);
        movingplatform platform = Scenes.Platform(player.gameObject, V(0, 0, 3));
        Frame();
        // While touching, the player is a child of the platform, so moving the platform 4 along z
        // carries the player with it. After Leave the parent is null, and the player stays behind.
        Touch(platform.gameObject);
        Assert.Same(platform.transform, player.transform.parent);
        platform.transform.position += V(0, 0, 4);
        Near(V(0, 0, 4), player.transform.position);
        Leave(platform.gameObject);
        Assert.Null(player.transform.parent);
        platform.transform.position += V(0, 0, 4);
        Near(V(0, 0, 4), player.transform.position);
    }

    [Fact]
    public void Teleporters_send_the_player_a_frame_later()
    {
        movement player = Scenes.Player(default);
        Scenes.Teleporters(player, V(0, 0, 3), V(50, 0, 0));
        Frame();
        Touch(Named("teleporter"));
        // The touch only disables the controller; the move to (50, 0, 0) and the re-enable come
        // one frame later.
        Assert.False(player.controller.enabled);
        Near(V(0, 0, 0), player.transform.position);
        Frame();
        Near(V(50, 0, 0), player.transform.position);
        Assert.True(player.controller.enabled);
        // The other teleporter sends the player to (0, 0, 3).
        Touch(Named("otherteleporter"));
        Frame();
        Near(V(0, 0, 3), player.transform.position);
    }

    [Fact]
    public void Voice_clip_plays_on_the_first_touch_only()
    {
        Scenes.Player(default);
        voiceclip clip = Scenes.Voice(V(0, 0, 3));
        var audio = clip.GetComponent<AudioSource>();
        Frame();
        Touch(clip.gameObject);
        Assert.True(audio.isPlaying);
        // The first touch plays the clip and disables the box collider. isPlaying is reset by hand
        // so that a replay on the second touch would show.
        Assert.False(clip.GetComponent<BoxCollider>().enabled);
        audio.isPlaying = false;
        Touch(clip.gameObject);
        Assert.False(audio.isPlaying);
    }
}
