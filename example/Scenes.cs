/*
 * Builds the title screen and the level as object graphs in code. Make creates a named, tagged
 * object at a world position under an optional parent, Trigger adds a BoxCollider to such an
 * object, and Agent adds a NavMeshAgent and a script to a trigger, so the builders layer on each
 * other. Each part builder adds the game's scripts and wires their public fields to the objects
 * and numbers they read. Most of them then return the main script, which lets Level hand the
 * player's movement script or the coin counter to the parts that need it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The two scenes laid out in code as the editor would: named objects with their tags and positions,
/// the game's scripts on them and their public fields set as the Inspector would. Scene 0 is the title
/// screen, scene 1 the level; each part of the level is built by a method of its own.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Position is set before the parent is linked, and linking does not move the object, so it
    /// sits at at even under a parent; from then on the parent's moves and turns carry it along.
    /// </summary>
    public static GameObject Make(string name, Vector3 at = default, string tag = "Untagged", GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = at;
        o.transform.parent = parent?.transform;
        return o;
    }

    /// <summary>An object with a trigger collider, for the player to touch.</summary>
    public static GameObject Trigger(string name, Vector3 at = default, string tag = "Untagged", GameObject parent = null)
    {
        GameObject o = Make(name, at, tag, parent);
        o.AddComponent<BoxCollider>();
        return o;
    }

    static TextMeshProUGUI Text(GameObject o, string text = "")
    {
        var t = o.AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    public static titlescreen Title()
    {
        var title = Make("title").AddComponent<titlescreen>();
        title.presstarttext = Make("presstart");
        Text(title.presstarttext, "press start");
        title.buttons = Make("buttons");
        // The start button is both the titlescreen's buttonselect and the primaryButton of the
        // buttonselect script on its parent group.
        title.buttonselect = Make("start", parent: title.buttons).AddComponent<Button>();
        title.buttons.AddComponent<buttonselect>().primaryButton = title.buttonselect;
        title.buttons.SetActive(false);
        title.settings = Make("settings");
        title.settingbutton = Make("settingbutton", parent: title.settings).AddComponent<Button>();
        title.dropdown = Make("dropdown", parent: title.settings).AddComponent<Dropdown>();
        title.cameraanimation = Make("camera").AddComponent<Animation>();
        return title;
    }

    public static void Level()
    {
        // The player is built first, since the camera, shop, gun, power-ups, platform, teleporters
        // and several enemies take it or its transform.
        movement player = Player(V(0, 0, 0));
        Camera(player);
        // Three coins in a row at z = 5 and x = 0, 2 and 4; the returned counter feeds the shop.
        coincount counter = Coins(V(0, 0, 5), V(2, 0, 5), V(4, 0, 5));
        RedCoins(V(0, 0, -5), V(2, 0, -5));
        Shop(counter, player.gameObject, V(-5, 0, 0));
        Powerballs();
        // Enemies sit 40 units from the player's start on the axes and about 56.6 on the
        // diagonals, so each one given a range below starts outside its range of 15 or 20.
        Enemys(V(40, 0, 0));
        Galpasursas(V(-40, 0, 0));
        Worm(player, V(0, 0, 40));
        Bird(V(0, 5, -40));
        Dying(player, V(40, 0, 40));
        Squareenemy(V(-40, 10, 40));
        Cannon(player.transform, V(40, 0, -40));
        MagicHand(player.transform, V(-40, 0, -40));
        Gun(player, V(5, 0, 0));
        PowerUps(player, V(10, 0, 10));
        Platform(player.gameObject, V(-10, 0, 10));
        Teleporters(player, V(-10, 0, -10), V(60, 0, 60));
        Trigger("checkpoint", V(10, 0, -10), "checkpoint");
        Trigger("lava", V(12, 0, -10), "lava");
        Trigger("spring", V(14, 0, -10), "spring");
        Trigger("wall", V(16, 0, -10));
        Pause();
        Timer();
        Voice(V(0, 0, 20));
    }

    public static movement Player(Vector3 at)
    {
        GameObject p = Make("player", at, "Player");
        p.AddComponent<CharacterController>();
        p.AddComponent<AudioSource>();
        var m = p.AddComponent<movement>();
        m.anim = p.AddComponent<Animator>();
        // Wings, model and pivot are children at the player's own position, so they follow its
        // moves and turns.
        m.wings = Make("wings", at, parent: p);
        m.playerModel = Make("model", at, parent: p);
        m.modeltransform = m.playerModel.transform;
        m.pivot = Make("pivot", at, parent: p).transform;
        // The punching hand is a trigger child offset by (0.5, 1, 0.5), the same spot Gun gives
        // the gun.
        Trigger("hand", at + V(0.5f, 1, 0.5f), "punching hand", p);
        m.playerposition = p.transform;
        m.moveSpeed = 30;
        m.jumpForce = 10;
        m.gravityScale = 2;
        m.rotateSpeed = 10;
        m.srinktime = 2;
        m.otheranimation = true;
        m.canpunch = true;
        return m;
    }

    public static CameraController Camera(movement player)
    {
        // Starts 5 up and 10 behind the player, at (0, 5, -10) for a player at the origin; its
        // pivot is the player's pivot child, not an object of its own.
        var c = Make("camera", player.transform.position + V(0, 5, -10)).AddComponent<CameraController>();
        c.target = player.transform;
        c.pivot = player.pivot;
        c.rotateSpeed = 5;
        c.maxViewAngle = 45;
        c.minViewAngle = -45;
        return c;
    }

    public static coincount Coins(params Vector3[] at)
    {
        GameObject count = Make("coincount");
        Text(count, "0");
        var counter = count.AddComponent<coincount>();
        GameObject effect = Make("coineffect");
        effect.AddComponent<AudioSource>();
        // One effect object, with one AudioSource and a distroy lifetime of 1, is shared by every
        // coin.
        effect.AddComponent<distroy>().lifetime = 1;
        for (int i = 0; i < at.Length; i++)
        {
            var coin = Trigger("coin" + (i + 1), at[i], "coin").AddComponent<coins>();
            coin.Coincount = counter;
            coin.pickupEffect = effect;
        }
        return counter;
    }

    public static redcoin RedCoins(params Vector3[] at)
    {
        GameObject effect = Make("redcoineffect");
        for (int i = 0; i < at.Length; i++)
            Trigger("redcoin" + (i + 1), at[i], "redcoin").AddComponent<redcoincollect>().pickupEffect = effect;
        // The list object is named redcoin but stays Untagged, so tagtofind "redcoin" matches the
        // tag of the coins made above and not this object's own.
        var list = Make("redcoin").AddComponent<redcoin>();
        list.tagtofind = "redcoin";
        return list;
    }

    public static item Shop(coincount coins, GameObject player, Vector3 at)
    {
        GameObject o = Trigger("item", at);
        o.AddComponent<AudioSource>();
        var shop = o.AddComponent<item>();
        shop.coins = coins;
        // The cost of 3 equals the three coins that Level places.
        shop.cost = 3;
        shop.storeitem = Make("storeitem", at, parent: o);
        // The bought item is a hidden child of the player, placed at the player's position.
        shop.playeritem = Make("playeritem", player.transform.position, parent: player);
        shop.playeritem.SetActive(false);
        return shop;
    }

    /// <summary>allpowerballs comes first, so its Start hands the loaded flags to the balls before theirs.</summary>
    public static allpowerballs Powerballs()
    {
        var all = Make("allpowerballs").AddComponent<allpowerballs>();
        GameObject number = Make("powerballnumber");
        var add = number.AddComponent<powerballnumber>();
        add.mtext = Text(number, "0");
        TextMeshProUGUI message = Text(Make("message"));
        GameObject canvas = Make("powerballcanvas");
        Text(canvas);
        var canvasscript = canvas.AddComponent<powerballcanvas>();
        canvasscript.nothing = "";
        // Eighteen balls, as many as the timer's maxpowerballs, at x = 3i along z = 60: ball 1 at
        // (3, 1, 60), ball 18 at (54, 1, 60).
        for (int i = 1; i <= 18; i++)
        {
            GameObject o = Trigger("powerball" + i, V(3 * i, 1, 60), "powerball");
            o.AddComponent<AudioSource>();
            var ball = o.AddComponent<powerball>();
            ball.ball = o.AddComponent<MeshRenderer>();
            ball.text = "powerball " + i + " collected!";
            ball.nothing = "";
            ball.mtext = message;
            ball.canvasscript = canvasscript;
            ball.add = add;
            ball.tosave = all;
            // allpowerballs needs public fields powerball1 to powerball18; a missing one makes
            // GetField return null and SetValue throw.
            typeof(allpowerballs).GetField("powerball" + i).SetValue(all, ball);
        }
        return all;
    }

    /// <summary>
    /// The walking enemies: a trigger with a NavMeshAgent, then the script T; AddComponent's
    /// constraint is why T needs new().
    /// </summary>
    static T Agent<T>(string name, Vector3 at, string tag = "Untagged") where T : MonoBehaviour, new()
    {
        GameObject o = Trigger(name, at, tag);
        o.AddComponent<NavMeshAgent>();
        return o.AddComponent<T>();
    }

    public static enemys Enemys(Vector3 at)
    {
        var e = Agent<enemys>("enemys", at, "enemy");
        e.range = 15;
        // Its model is its own transform, where Galpasursas, Worm and Bird get a child model
        // object.
        e.model = e.transform;
        return e;
    }

    public static Galpasursas Galpasursas(Vector3 at)
    {
        var g = Agent<Galpasursas>("galpasursas", at, "enemy");
        g.range = 15;
        g.attactrange = 3;
        g.anim = g.gameObject.AddComponent<Animator>();
        g.model = Make("galpasursasmodel", at, parent: g.gameObject).transform;
        return g;
    }

    public static wormenemy Worm(movement player, Vector3 at)
    {
        var w = Agent<wormenemy>("worm", at);
        w.range = 15;
        w.anim = w.gameObject.AddComponent<Animator>();
        w.model = Make("wormmodel", at, parent: w.gameObject).transform;
        var dying = w.gameObject.AddComponent<wormdying>();
        dying.Enemy = w.gameObject;
        dying.tobounce = player;
        return w;
    }

    public static bird Bird(Vector3 at)
    {
        var b = Agent<bird>("bird", at);
        b.range = 15;
        b.speed = 3;
        b.birdflying = b.transform;
        b.birdmodel = Make("birdmodel", at, parent: b.gameObject).transform;
        return b;
    }

    public static dying Dying(movement player, Vector3 at)
    {
        // Named enemy but left Untagged, unlike enemys and galpasursas, which carry the enemy tag.
        var d = Trigger("enemy", at).AddComponent<dying>();
        d.Enemy = d.gameObject;
        d.tobounce = player;
        return d;
    }

    public static squareenemy Squareenemy(Vector3 at)
    {
        var s = Trigger("squareenemy", at).AddComponent<squareenemy>();
        s.rigidbody = s.gameObject.AddComponent<Rigidbody>();
        s.rigidbody.useGravity = false;
        // Kinematic, so Rigidbody.Step leaves it where it is.
        s.rigidbody.isKinematic = true;
        return s;
    }

    public static cannon Cannon(Transform target, Vector3 at)
    {
        // The cannon itself has no collider; its ball is a separate root object starting at the
        // shootpart's spot, (0, 1, 1) from the cannon.
        var c = Make("cannon", at).AddComponent<cannon>();
        c.Galpa = target;
        c.range = 20;
        c.shootpart = Make("shootpart", at + V(0, 1, 1), parent: c.gameObject).transform;
        var ball = Make("ball", at + V(0, 1, 1)).AddComponent<balls>();
        ball.speed = 0.1f;
        ball.Cannonscript = c;
        ball.ball = ball.gameObject;
        c.balls = ball.gameObject;
        return c;
    }

    public static magichand MagicHand(Transform target, Vector3 at)
    {
        GameObject o = Make("magichand", at);
        var hand = o.AddComponent<magichand>();
        hand.Galpa = target;
        hand.range = 20;
        hand.anim = o.AddComponent<Animator>();
        hand.shootpart = Make("handshootpart", at + V(0, 1, 1), parent: o).transform;
        o.AddComponent<magichandanimationevent>().scriptreference = hand;
        GameObject projectile = Trigger("projectile", at + V(0, 1, 1));
        // Without gravity the projectile keeps a straight line between pushes; Rigidbody.AddForce
        // here adds force × 0.02 / mass, so one push of 50 along a unit direction adds 1 to its
        // speed.
        projectile.AddComponent<Rigidbody>().useGravity = false;
        var weppon = projectile.AddComponent<magichandweppon>();
        weppon.enemyscript = hand;
        weppon.weppon = projectile;
        weppon.weppontransform = projectile.transform;
        weppon.force = 50;
        weppon.Player = target;
        hand.balls = projectile;
        return hand;
    }

    public static lazergun Gun(movement player, Vector3 pickupAt)
    {
        Vector3 at = player.transform.position + V(0.5f, 1, 0.5f);
        GameObject o = Trigger("gun", at, "gun", player.gameObject);
        // The gun rides on the player from the start, at the hand's offset, but its mesh is
        // hidden, and a separate pickup at pickupAt, (5, 0, 0) in Level, holds the item script.
        o.AddComponent<MeshRenderer>().enabled = false;
        var gun = o.AddComponent<lazergun>();
        gun.movement = player;
        gun.shootplace = Make("shootplace", at + V(0, 0, 0.5f), parent: o).transform;
        // The bullet is a trigger child of the gun, at the shootplace's position, half a unit
        // ahead in z.
        GameObject bullet = Trigger("bullet", at + V(0, 0, 0.5f), parent: o);
        bullet.AddComponent<MeshRenderer>();
        var b = bullet.AddComponent<bullet>();
        b.speed = 20;
        b.Bullet = bullet;
        b.spot = gun.shootplace;
        gun.bullet = bullet;
        GameObject pickup = Trigger("lazergunitem", pickupAt);
        pickup.AddComponent<MeshRenderer>();
        var item = pickup.AddComponent<lazergunitem>();
        item.gun = o;
        item.lazergun = gun;
        item.canget = true;
        return gun;
    }

    public static void PowerUps(movement player, Vector3 at)
    {
        // The four power-ups stand 3 apart on x from at: with (10, 0, 10) from Level they sit at x
        // = 10, 13, 16 and 19.
        var fries = Trigger("speedfries", at).AddComponent<speedfries>();
        fries.item = Make("fries", at, parent: fries.gameObject);
        fries.player = player;
        fries.canget = true;
        GameObject c = Trigger("srinkchips", at + V(3, 0, 0));
        var chips = c.AddComponent<srinkchips>();
        chips.chips = c;
        chips.thing = c.AddComponent<MeshRenderer>();
        chips.text = Make("chipstext", at + V(3, 1, 0), parent: c).AddComponent<MeshRenderer>();
        chips.player = player;
        chips.canget = true;
        GameObject w = Trigger("wingspowerup", at + V(6, 0, 0));
        w.AddComponent<MeshRenderer>();
        w.AddComponent<wingspowerup>().player = player;
        GameObject p = Trigger("speedfriespowerball", at + V(9, 0, 0));
        p.AddComponent<speedfriespowerball>().anim = p.AddComponent<Animation>();
    }

    public static movingplatform Platform(GameObject player, Vector3 at)
    {
        var p = Trigger("movingplatform", at).AddComponent<movingplatform>();
        p.player = player;
        p.toplace = p.gameObject;
        return p;
    }

    public static teleporter Teleporters(movement player, Vector3 at, Vector3 otherAt)
    {
        // The teleporter script sits on the player, not on the pads; the pad at at is tagged
        // teleporter and the one at otherAt is tagged other teleporter, with a space.
        var t = player.gameObject.AddComponent<teleporter>();
        t.Player = player.gameObject;
        t.otherteleporter = Trigger("teleporter", at, "teleporter");
        t.TeleportTo = Trigger("otherteleporter", otherAt, "other teleporter");
        return t;
    }

    public static pausemenu Pause()
    {
        var p = Make("pausemenu").AddComponent<pausemenu>();
        p.pausedmenu = Make("pausedmenu");
        p.primaryButton = Make("resume", parent: p.pausedmenu).AddComponent<Button>();
        return p;
    }

    public static speedruntimer Timer()
    {
        GameObject o = Make("speedruntimer");
        var timer = o.AddComponent<speedruntimer>();
        timer.canvas = o.AddComponent<Canvas>();
        timer.maxpowerballs = 18;
        // The timer text is linked to no field; only its name and the tag timer set it apart.
        Text(Make("timer", tag: "timer"), "00:00:00");
        return timer;
    }

    public static voiceclip Voice(Vector3 at)
    {
        GameObject o = Trigger("voiceclip", at);
        o.AddComponent<AudioSource>();
        return o.AddComponent<voiceclip>();
    }
}
