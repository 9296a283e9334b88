/*
 * Drives the enemy behaviours frame by frame through the GameTest helpers. Each test builds only
 * the objects it needs with Scenes, moves the player or calls a hook, steps 1/60 s frames, and
 * then checks positions, animation states and which objects remain in Engine.objects. Touch
 * delivers OnTriggerEnter from the object named "player" unless another sender is given, so
 * contact is simulated without physics. Distance to the player picks the behaviour, so several
 * tests move the player or the enemy across a range and step one frame before checking.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void Enemy_heads_for_the_player_in_range_and_holds_out_of_it()
    {
        movement player = Scenes.Player(default);
        enemys enemy = Scenes.Enemys(V(20, 0, 0));
        // The enemy starts 20 away from the player at the origin and is expected to stay where it
        // is for this whole second.
        Wait(1);
        Near(V(20, 0, 0), enemy.transform.position);
        player.transform.position = V(10, 0, 0);
        Wait(1);
        // At 10 away, the agent's destination is the player's own position. In the 60 frames of
        // Wait(1), the enemy is expected to cover 3.5 units, from x 20 to 16.5.
        Assert.Equal(V(10, 0, 0), enemy.GetComponent<NavMeshAgent>().destination);
        Near(V(16.5f, 0, 0), enemy.transform.position, 0.1f);
    }

    [Fact]
    public void Galpasursas_runs_between_its_ranges_attacks_inside_and_idles_beyond()
    {
        Scenes.Player(default);
        Galpasursas enemy = Scenes.Galpasursas(V(5, 0, 0));
        // Each row gives the distance from the player at the origin and the animation state one
        // frame should leave: at 5 it runs, at 2 it attacks, and at 30 it idles.
        foreach (var (x, state) in new[] { (5f, "Galpasauras run"), (2f, "Galpasauras attact"), (30f, "Galpasauras idle") })
        {
            enemy.transform.position = V(x, 0, 0);
            Frame();
            Assert.Equal(state, enemy.anim.state);
        }
    }

    [Fact]
    public void Worm_is_put_back_where_it_last_chased_and_the_bird_flies_along_z()
    {
        movement player = Scenes.Player(default);
        wormenemy worm = Scenes.Worm(player, V(5, 0, 0));
        bird bird = Scenes.Bird(V(0, 5, 30));
        Frame();
        Assert.Equal("worm walking", worm.anim.state);
        // The worm's position recorded while it chases is kept, so that after it leaves range the
        // model can be compared against it.
        Vector3 chased = worm.position;
        worm.transform.position = V(30, 0, 0);
        Frame();
        Assert.Equal("worm idle", worm.anim.state);
        Near(chased, worm.model.position, 0.1f);
        Wait(1);
        // The bird starts at z 30 and is expected to be about 3.05 units further along z after 60
        // frames, with x and y unchanged.
        Near(V(0, 5, 33.05f), bird.transform.position, 0.1f);
    }

    [Fact]
    public void Stomp_and_punch_remove_an_enemy_and_a_grounded_touch_sends_back_while_otheranimation()
    {
        movement player = Scenes.Player(default);
        Frame();
        // Raising the player to y 5 after a first frame makes it airborne, so the touch counts as
        // a stomp and the player must bounce above its current height.
        player.transform.position = V(3, 5, 0);
        Frame();
        float y = player.transform.position.y;
        Touch(Scenes.Dying(player, V(3, 5, 0)).gameObject);
        Frame();
        Assert.True(player.transform.position.y > y);
        Assert.Null(Named("enemy"));
        // Wait(1.5f) lets the player land before the grounded cases.
        Wait(1.5f);

        // A grounded touch sends the player back to the origin only while otheranimation is true;
        // with it false, the player stays at x 3.
        foreach (bool otheranimation in new[] { true, false })
        {
            player.transform.position = V(3, 0, 0);
            player.otheranimation = otheranimation;
            Frame();
            Touch(Scenes.Dying(player, V(3, 0, 0)).gameObject);
            Frame();
            Near(otheranimation ? V(0, 0, 0) : V(3, 0, 0), player.transform.position);
            Assert.Null(Named("enemy"));
        }
        // The second argument makes the object named "hand" the sender of the contact, which is
        // the punch case.
        Touch(Scenes.Dying(player, V(3, 0, 0)).gameObject, Named("hand"));
        Frame();
        Assert.Null(Named("enemy"));
    }

    [Fact]
    public void Worm_dies_to_a_stomp_and_sends_a_grounded_player_back()
    {
        movement player = Scenes.Player(default);
        wormenemy worm = Scenes.Worm(player, V(30, 0, 0));
        Frame();
        player.transform.position = V(3, 0, 0);
        Frame();
        // A grounded touch sends the player back to the origin and leaves the worm. The same touch
        // from y 5 bounces the player and removes the worm.
        Touch(worm.gameObject);
        Frame();
        Near(V(0, 0, 0), player.transform.position);
        Assert.NotNull(Named("worm"));
        player.transform.position = V(0, 5, 0);
        Frame();
        float y = player.transform.position.y;
        Touch(worm.gameObject);
        Frame();
        Assert.True(player.transform.position.y > y);
        Assert.Null(Named("worm"));
    }

    [Fact]
    public void Block_falls_only_after_the_players_touch()
    {
        Scenes.Player(default);
        squareenemy block = Scenes.Squareenemy(V(0, 10, 0));
        // Untouched, the block must hold at y 10 for a full second. After the touch, it must drop
        // more than 4 units within the next second.
        Wait(1);
        Near(V(0, 10, 0), block.transform.position);
        Touch(block.gameObject);
        Wait(1);
        Assert.True(block.transform.position.y < 6);
    }

    [Fact]
    public void Cannon_ball_copy_lives_1_second_in_range_and_goes_at_once_out_of_it()
    {
        movement player = Scenes.Player(V(10, 0, 0));
        cannon cannon = Scenes.Cannon(player.transform, V(0, 0, 0));
        // NextCopy steps frames until a ball clone appears. With the player 10 along +x, the
        // cannon faces yaw 90 and the ball starts at (1, 1, 0).
        GameObject ball = NextCopy("ball(Clone)");
        Assert.Equal(90, cannon.transform.eulerAngles.y, 2);
        Near(V(1, 1, 0), ball.transform.position);
        // Between 0.9 s and 1.1 s, the clone must go from present and already past x 5 to removed.
        Wait(0.9f);
        Assert.Contains(ball, Engine.objects);
        Assert.True(ball.transform.position.x > 5);
        Wait(0.2f);
        Assert.DoesNotContain(ball, Engine.objects);

        player.transform.position = V(50, 0, 0);
        // Passing the last clone makes NextCopy wait for a newer one. With the player at 50, that
        // copy is removed by the next frame while the template "ball" stays.
        ball = NextCopy("ball(Clone)", Engine.objects.FindLast(o => o.name == "ball(Clone)"));
        Frame();
        Assert.DoesNotContain(ball, Engine.objects);
        Assert.NotNull(Named("ball"));
    }

    [Fact]
    public void Magic_hand_shoots_on_its_animation_event_toward_the_player_in_range()
    {
        movement player = Scenes.Player(V(10, 0, 0));
        magichand hand = Scenes.MagicHand(player.transform, V(0, 0, 0));
        Frame();
        Assert.Equal(true, hand.anim.parameters["canshoot"]);
        Assert.Equal(90, hand.transform.eulerAngles.y, 2);
        // timetoshoot is the animation-event hook; calling it directly spawns a projectile clone
        // at shootpart.
        hand.GetComponent<magichandanimationevent>().timetoshoot();
        GameObject shot = Engine.objects.FindLast(o => o.name == "projectile(Clone)");
        Near(hand.shootpart.position, shot.transform.position);
        Frame();
        Vector3 velocity = shot.GetComponent<Rigidbody>().velocity;
        // After one frame, the velocity must point at the player to within 0.2 of the normalized
        // direction. The shot must then live between 2.9 and 3.1 s.
        Near((player.transform.position - shot.transform.position).normalized, velocity.normalized, 0.2f);
        Wait(2.9f);
        Assert.Contains(shot, Engine.objects);
        Wait(0.2f);
        Assert.DoesNotContain(shot, Engine.objects);

        player.transform.position = V(50, 0, 0);
        Frame();
        // Out of range, the hand idles with canshoot false, and a shot forced through the hook is
        // removed within one frame.
        Assert.Equal("magic hand idle", hand.anim.state);
        Assert.Equal(false, hand.anim.parameters["canshoot"]);
        hand.GetComponent<magichandanimationevent>().timetoshoot();
        shot = Engine.objects.FindLast(o => o.name == "projectile(Clone)");
        Frame();
        Assert.DoesNotContain(shot, Engine.objects);
    }
}
