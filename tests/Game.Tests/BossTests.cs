/*
 * Builds each boss scene by hand inside the shared stage builder, setting the fields the boss
 * scripts read, then drives the game with Step and Host.Run and checks animator triggers, tags,
 * sprites, positions and slider values. Each fact builds its own boss. Within a fact the attacks
 * run one after another, and the waits between them let each attack end before the next trigger
 * zone is touched. Colour ties three tables together: the colour name is the tag, its index picks
 * the sprite, and the player takes it with a key, Yellow with D, Blue with S and Red with A.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The two boss fights: the Golem (3-20) and the Chameleon (5-20), built as their scenes hold them.
public class BossTests : StageTest
{
    /// <summary>
    /// Array.IndexOf on this array turns a tag back into a sprite index, so a tag of "Red" picks
    /// Spr_BigPunch[2] or Spr_Laser[2].
    /// </summary>
    static readonly string[] Colours = { "Yellow", "Blue", "Red" };   // Boss_Crystal.Color order
    Boss_Skill golem;
    Boss2_Skill chameleon;
    Animator bossAnim;
    /// <summary>
    /// Set by either builder from the scene's Main Camera; Shake reads its height.
    /// </summary>
    Transform cam;

    /// <summary>
    /// Creates the Golem with Boss_HP at hp and gives Boss_Skill its slider, head, fists, laser,
    /// sprite tables and the crystal and black-box prefabs. It turns off the parts that the facts
    /// later expect an attack to switch on.
    /// </summary>
    void BuildGolem(float hp)
    {
        BuildStage(3, 20, game =>
        {
            var boss = Add<SpriteRenderer>("Golem").gameObject;
            bossAnim = boss.AddComponent<Animator>();
            golem = boss.AddComponent<Boss_Skill>();
            golem.Boss_HP = hp;
            golem.BossHpSlider = Add<Slider>("BossHpSlider");
            golem.OriginCanvas = Child("Boss_HP", null);
            golem.BigPunch = Off(Add<SpriteRenderer>("BigPunch", boss.transform).gameObject);
            golem.BigPunchLong = Objects("BigPunchLong", 2);
            golem.Spr_BigPunch = Sprites("BigPunch_", 3);
            golem.Boss_Head = Off(Child("Boss_Head", boss.transform));
            golem.Head_Anim = golem.Boss_Head.AddComponent<Animator>();
            golem.Boss_Laser = Add<SpriteRenderer>("Boss_Laser", golem.Boss_Head.transform).gameObject;
            golem.Spr_Laser = Sprites("Laser_", 3);
            golem.Boss_ThreePunch = Off(Child("Boss_ThreePunch", boss.transform));
            golem.crystal = Prefab<Boss_Crystal>("Crystal");
            golem.crystal.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            golem.crystal.Spr_Crystal = Sprites("Crystal_", 3);
            golem.blackBox = Prefab<Boss_BlackBox>("BlackBox");
            boss.AddComponent<Boss_Move>().GameStartActiveObject = Off(Child("GameStartActiveObject", null));
            var eff = boss.AddComponent<Boss_Effect>();
            eff.Eff_Laser = Off(Child("Eff_Laser", boss.transform));
            eff.Eff_Smash = Host.Prefab("Eff_Smash");
            game.IsBoss = true;
            game.target = boss.transform;
            // Find gives null unless the laid-out stage holds an active object named Main Camera,
            // and reading .transform would then throw.
            cam = GameObject.Find("Main Camera").transform;
            cam.gameObject.AddComponent<Boss2_Camera>();
        });
    }

    /// <summary>
    /// Creates the Chameleon the same way for Boss2_Skill: tail and ball animators, the beam pivot
    /// t_Beam with five trigger hit boxes under it, three-entry tables for the beam, debuff and
    /// fire effects, and the start object turned off.
    /// </summary>
    void BuildChameleon(float hp)
    {
        BuildStage(5, 20, game =>
        {
            var boss = Add<SpriteRenderer>("Chameleon").gameObject;
            bossAnim = boss.AddComponent<Animator>();
            chameleon = boss.AddComponent<Boss2_Skill>();
            chameleon.Boss_HP = hp;
            chameleon.BossHpSlider = Add<Slider>("BossHpSlider");
            chameleon.OriginCanvas = Child("Boss_HP", null);
            chameleon.Tail_anim = Add<Animator>("Tail", boss.transform);
            chameleon.Ball_anim = Add<Animator>("Ball", boss.transform);
            chameleon.t_Beam = Child("Beams", boss.transform).transform;
            // (-8, -10, 0) is the pivot's rest position; the breath fact checks that the pivot
            // comes back to exactly this.
            chameleon.t_Beam.localPosition = new Vector3(-8, -10, 0);
            chameleon.RainbowBeam = Add<ParticleSystem>("RainbowBeam", chameleon.t_Beam);
            chameleon.beamEff = Many<ParticleSystem>("BeamEff", 3);
            for (int i = 0; i < 5; i++)
                (chameleon.Beam_Box[i] = Child("Beam_Box" + i, chameleon.t_Beam)).AddComponent<BoxCollider2D>().isTrigger = true;
            chameleon.Tail_Box = Objects("Tail_Box", 3);
            chameleon.debuffEff = Objects("DebuffEff", 3);
            chameleon.FireEff = Objects("FireEff", 3);
            // These effects start inactive, so an active one afterwards shows which colour an
            // attack chose; FindIndex over FireEff and the debuffEff check both rely on this.
            foreach (var go in chameleon.beamEff.Select(p => p.gameObject).Concat(chameleon.debuffEff).Concat(chameleon.FireEff)) Off(go);
            chameleon.GameStartActiveObject = Off(Child("GameStartActiveObject", null));
            game.IsBoss2 = true;
            game.target = boss.transform;
            cam = GameObject.Find("Main Camera").transform;
            cam.gameObject.AddComponent<Boss2_Camera>();
        });
    }

    /// <summary>
    /// Makes an asset object through Host.Prefab, adds a SpriteRenderer before T and returns the T;
    /// the Golem fact reads that renderer's sprite on spawned crystals.
    /// </summary>
    static T Prefab<T>(string name) where T : Component
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<SpriteRenderer>();
        return prefab.AddComponent<T>();
    }

    /// <summary>
    /// Returns its argument, so a deactivation can wrap an assignment in the builders.
    /// </summary>
    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // A trigger zone with its attack flags, and the player running into it.
    void Zone<T>(Action<T> flags) where T : MonoBehaviour
    {
        // The block is tagged Untagged rather than with a colour; one frame passes after T is
        // added and before the player touches the block.
        GameObject zone = Block("Untagged");
        flags(zone.AddComponent<T>());
        Step();
        Touch("OnTriggerEnter2D", zone);
    }

    /// <summary>
    /// Takes the last trigger on anim that starts with prefix and cuts the prefix off, so
    /// "tGroundAttackRed" with "tGroundAttack" gives "Red". If no trigger matches, Last throws
    /// InvalidOperationException and the fact fails.
    /// </summary>
    static string LastTrigger(Animator anim, string prefix) => anim.triggers.Last(t => t.StartsWith(prefix)).Substring(prefix.Length);

    /// <summary>
    /// Colours and Black are tags here, so spawned crystals and boxes are found by tag.
    /// FindGameObjectsWithTag skips inactive objects, and the T filter drops other objects that
    /// carry the same tag.
    /// </summary>
    static GameObject[] Spawned<T>(string tag) where T : Component =>
        GameObject.FindGameObjectsWithTag(tag).Where(go => go.GetComponent<T>() != null).ToArray();

    // How far the camera leaves its height (21) while the host runs.
    float Shake(float seconds)
    {
        // Steps until Time.time passes the end, keeping the largest distance of the camera from
        // 21. A swing up to 21.7 gives 0.7, which passes the facts' > 0.5 checks.
        float most = 0;
        for (double end = Time.time + seconds; Time.time < end;)
        {
            Step();
            most = Math.Max(most, Math.Abs(cam.position.y - 21));
        }
        return most;
    }

    [Fact]
    public void TheGolemsAttacksSpawnCrystalsAndBlackBoxesSetColoursMoveTheGolemAndShakeTheCamera()
    {
        BuildGolem(100);
        var move = golem.GetComponent<Boss_Move>();
        // One second lets the stage start before anything is checked.
        Host.Run(1);
        Assert.Equal(21, cam.position.y, 2);   // the boss camera took over
        // The Golem starts 40 units to the left of the camera.
        Assert.Equal(cam.position.x - 40, golem.transform.position.x, 2);

        // Ground attack: the animation it triggers raises three crystals of its colour.
        Zone<Boss_Skill_Trigger>(z => z.GroundAttack = true);
        var colour = Enum.Parse<Boss_Crystal.Color>(LastTrigger(bossAnim, "tGroundAttack"));
        // Started by hand, in place of the animation that would start it.
        golem.StartCoroutine(golem.GroundAttackCoroutine(colour));
        Host.Run(1.2f);
        // Of the crystals tagged with that colour, three must show Spr_Crystal at the colour's
        // index.
        Assert.Equal(3, Spawned<Boss_Crystal>(colour.ToString()).Count(c => c.GetComponent<SpriteRenderer>().sprite == golem.crystal.Spr_Crystal[(int)colour]));
        // The player reaches the far crystal (+70) in its colour and hurts the Golem; passed, it goes.
        GameObject far = Spawned<Boss_Crystal>(colour.ToString()).MaxBy(c => c.transform.position.x);
        while (Player.transform.position.x < far.transform.position.x) Step();
        Assert.True(far, "the far crystal stands until the player reaches it");
        // Indexed by Boss_Crystal.Color in the order Yellow, Blue, Red, so Yellow takes D, Blue S
        // and Red A.
        KeyCode key = new[] { KeyCode.D, KeyCode.S, KeyCode.A }[(int)colour];
        // The key stays held through the frame in which the touch is handled, and is released
        // after it.
        Hold(key);
        Touch("OnTriggerEnter2D", far);
        Step();
        Host.Release(key);
        // One correct hit takes one point: 100 becomes 99.
        Assert.Equal(99, golem.BossHpSlider.value);
        Host.Run(1.1f);
        // 1.1 seconds later, no crystal of that colour is left active.
        Assert.Empty(Spawned<Boss_Crystal>(colour.ToString()));

        // Earth crush: it drops from the sky, smashes, shakes the camera and raises 25 crystals.
        move.StartCoroutine(move.EarthCrushCoroutine(Boss_Crystal.Color.Blue));
        // Checked straight after StartCoroutine with no frame stepped, so the Golem must be lifted
        // above 60 before the coroutine's first wait.
        Assert.True(golem.transform.position.y > 60, "up in the sky");
        Assert.True(Shake(1.2f) > 0.5f);
        // It lands at height 17.765 tagged Black, with the smash effect cloned into the scene and
        // 25 Blue crystals raised.
        Assert.Equal(17.765f, golem.transform.position.y, 2);
        Assert.Equal("Black", golem.tag);
        Assert.NotNull(GameObject.Find("Eff_Smash(Clone)"));
        Assert.Equal(25, Spawned<Boss_Crystal>("Blue").Length);
        // Two seconds let the crush end before the next zone.
        Host.Run(2);

        // Throw: it steps back and throws six black boxes that fly past the player.
        Zone<Boss_Skill_Trigger>(z => z.ThrowBlack = true);
        // The throw fires the tEarthCrush trigger.
        Assert.Equal("tEarthCrush", bossAnim.triggers.Last());
        Host.Run(2.5f);
        // Stepped back, the Golem keeps 80 from the player, and after the big punch it is back at
        // 40. The 0 is the number of decimal places compared.
        Assert.Equal(80, move.fDistanceFromPlayer, 0);
        Assert.Equal(6, Spawned<Boss_BlackBox>("Black").Length);
        // 4.1 seconds more, and no black box is left active.
        Host.Run(4.1f);
        Assert.Empty(Spawned<Boss_BlackBox>("Black"));

        // Punch: a colour, and a run past the player that shakes the camera.
        Zone<Boss_Skill_Trigger>(z => z.Punch = true);
        // The punch's colour is the Golem's tag; the three-punch object and the tPunch trigger
        // carry the same colour.
        string tag = golem.tag;
        Assert.Contains(tag, Colours);
        Assert.Equal(tag, golem.Boss_ThreePunch.tag);
        Assert.Equal("tPunch" + tag, bossAnim.triggers.Last());
        Assert.True(Shake(1.5f) > 0.5f);
        // The run ends more than 40 to the right of the player.
        Assert.True(golem.transform.position.x > Player.transform.position.x + 40);

        // Big punch: the fist and its arm take a colour, it steps back and shoots, then walks back.
        Zone<Boss_Skill_Trigger>(z => z.BigPunchAttack = true);
        tag = golem.tag;
        Assert.True(golem.BigPunch.activeSelf);
        // The fist and both arm parts carry the Golem's tag.
        Assert.All(golem.BigPunchLong.Append(golem.BigPunch), go => Assert.Equal(tag, go.tag));
        Assert.Same(golem.Spr_BigPunch[Array.IndexOf(Colours, tag)], golem.BigPunch.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("tBigPunch" + tag, bossAnim.triggers.Last());
        // 6.6 seconds pass before the shot. The camera shakes during the next two seconds, and 2.1
        // seconds later the fist is off and the Golem walks.
        Host.Run(6.6f);
        Assert.Equal("tBigPunchShoot", bossAnim.triggers.Last());
        Assert.True(Shake(2) > 0.5f);
        Host.Run(2.1f);
        Assert.False(golem.BigPunch.activeSelf);
        Assert.Equal("tWalk", bossAnim.triggers.Last());
        Assert.Equal(40, move.fDistanceFromPlayer, 0);

        // Laser: the laser takes a colour; stepped back, the head shoots it in that colour.
        Zone<Boss_Skill_Trigger>(z => z.LaserAttack = true);
        // The laser's colour is read from its own tag, which picks its sprite the same way.
        tag = golem.Boss_Laser.tag;
        Assert.Same(golem.Spr_Laser[Array.IndexOf(Colours, tag)], golem.Boss_Laser.GetComponent<SpriteRenderer>().sprite);
        Host.Run(2.1f);
        Assert.True(golem.Boss_Head.activeSelf);
        Assert.Equal("tShootLaser", bossAnim.triggers.Last());
        // The head's animator fires tHead followed by the same colour.
        Assert.Equal("tHead" + tag, golem.Head_Anim.triggers.Last());
        Host.Run(3);
        Assert.False(golem.Boss_Head.activeSelf);

        // Three punches: it closes in, punches in a colour and shakes the camera.
        Host.Run(2);
        Zone<Boss_Skill_Trigger>(z => z.ThreePunchAttack = true);
        // 0.6 seconds after the zone, the three-punch object is on and tagged with the punch's
        // colour.
        Host.Run(0.6f);
        tag = golem.Boss_ThreePunch.tag;
        Assert.True(golem.Boss_ThreePunch.activeSelf);
        Assert.Equal("tThreePunch" + tag, bossAnim.triggers.Last());
        Assert.True(Shake(2) > 0.5f);
    }

    [Fact]
    public void CorrectColoursLowerTheGolemsHpUntilItDiesAndThenItStartsNoMoreAttacks()
    {
        // Three HP: one Red hit (key A) leaves 2 and tints the Golem red, and two more bring it to
        // 0.
        BuildGolem(3);
        Host.Run(1);
        Hold(KeyCode.A);
        Touch("OnTriggerEnter2D", Block("Red"));
        Step();
        Assert.Equal(2, golem.BossHpSlider.value);
        Assert.Equal(Color.red, golem.GetComponent<SpriteRenderer>().color);
        // Both touches land before the next Step, so both hits must count within one frame.
        for (int i = 0; i < 2; i++) Touch("OnTriggerEnter2D", Block("Red"));
        Step();
        Assert.True(golem.IsDeath);
        Assert.Equal("tDeath", bossAnim.triggers.Last());
        Assert.False(golem.OriginCanvas.activeSelf);

        // Trigger count, tag, parts and x are recorded after death; a zone with every attack flag
        // set must change none of them over four seconds.
        int triggers = bossAnim.triggers.Count;
        float x = golem.transform.position.x;
        Zone<Boss_Skill_Trigger>(z => z.GroundAttack = z.Punch = z.BigPunchAttack = z.LaserAttack = z.ThreePunchAttack = z.ThrowBlack = true);
        Host.Run(4);
        Assert.Equal(triggers, bossAnim.triggers.Count);
        Assert.Equal("Untagged", golem.tag);
        Assert.False(golem.BigPunch.activeSelf || golem.Boss_Head.activeSelf || golem.Boss_ThreePunch.activeSelf);
        Assert.Empty(Spawned<Boss_BlackBox>("Black"));
        Assert.Equal(x, golem.transform.position.x);
    }

    [Fact]
    public void TheChameleonsDebuffBreathTailAndRainbowBeamAttacksRun()
    {
        string[] colours = { "Blue", "Red", "Yellow" };   // the Chameleon's effects, in order
        // The same colour keys as the Golem: Blue takes S, Red A and Yellow D.
        KeyCode[] keys = { KeyCode.S, KeyCode.A, KeyCode.D };
        BuildChameleon(150);
        Host.Run(1);
        // The Chameleon stands 25 to the right of the camera, at height 22.1.
        Assert.Equal(new Vector3(cam.position.x + 25, 22.1f, 0), chameleon.transform.position);

        // Debuff: for three seconds the player cannot take its colour, and can take the others.
        Zone<Boss2_Skill_Trigger>(z => z.Debuff = true);
        Assert.Equal("tDebuff", bossAnim.triggers.Last());
        // Called by hand in place of the animation event; debuffCol names the colour and picks its
        // effect.
        chameleon.Debuff();   // the animation's event
        int debuffed = Array.IndexOf(colours, chameleon.debuffCol.ToString());
        Assert.True(chameleon.debuffEff[debuffed].activeSelf);
        // Presses and releases the key for colour c, then reads whether the player switched to
        // that colour, in the order Blue, Red, Yellow.
        bool Takes(int c)
        {
            Hold(keys[c]);
            Host.Release(keys[c]);
            return new[] { Player.bBlueSwitch, Player.bRedSwitch, Player.bYellowSwitch }[c];
        }
        Assert.False(Takes(debuffed));
        // (debuffed + 1) % 3 picks the next colour round, so Yellow, index 2, gives Blue, index 0.
        Assert.True(Takes((debuffed + 1) % 3));
        // After three seconds the debuff ends, and its effect is off.
        Host.Run(3);
        Assert.False(chameleon.debuffEff[debuffed].activeSelf);
        Assert.True(Takes(debuffed));

        // Breath: fire of a colour, its hit boxes sweep back and narrow, then return.
        Zone<Boss2_Skill_Trigger>(z => z.Attack = true);
        Assert.Equal("tAttack", bossAnim.triggers.Last());
        chameleon.Breath();   // the animation's event
        // The fire effect that came on gives the breath's colour, which all five hit boxes carry.
        int fire = Array.FindIndex(chameleon.FireEff, f => f.activeSelf);
        Assert.All(chameleon.Beam_Box, b => Assert.Equal(colours[fire], b.tag));
        Host.Run(1);
        // A second in, the pivot has swept back past -30 and the boxes are 3 by 20. A second later
        // the fire is off, the pivot is back at rest and the boxes are 3 by 5 again.
        Assert.True(chameleon.t_Beam.localPosition.x < -30);
        Assert.Equal(new Vector2(3, 20), chameleon.Beam_Box[0].GetComponent<BoxCollider2D>().size);
        Host.Run(1);
        Assert.DoesNotContain(chameleon.FireEff, f => f.activeSelf);
        Assert.Equal(new Vector3(-8, -10, 0), chameleon.t_Beam.localPosition);
        Assert.Equal(new Vector2(3, 5), chameleon.Beam_Box[0].GetComponent<BoxCollider2D>().size);

        // Tail beam: the tail charges a colour, then a beam of it plays and sweeps.
        Zone<Boss2_Skill_Trigger>(z => z.TailBeam = true);
        // The tail's trigger names the beam's colour, so tBeam_Red gives index 1.
        int beam = Array.IndexOf(colours, LastTrigger(chameleon.Tail_anim, "tBeam_"));
        Host.Run(0.6f);
        // 0.6 seconds on, that colour's particle beam plays, the hit boxes carry its tag and the
        // pivot is left of its rest x of -8.
        Assert.True(chameleon.beamEff[beam].isPlaying && chameleon.beamEff[beam].gameObject.activeSelf);
        Assert.All(chameleon.Beam_Box, b => Assert.Equal(colours[beam], b.tag));
        Assert.True(chameleon.t_Beam.localPosition.x < -8);
        // Three seconds let the beam end.
        Host.Run(3);

        // Tail stab: its hit boxes take the colour the tail stabs in.
        Zone<Boss2_Skill_Trigger>(z => z.TailStab = true);
        string stab = LastTrigger(chameleon.Tail_anim, "tStab_");
        Assert.Contains(stab, colours);
        // All three tail boxes carry the colour of the stab.
        Assert.All(chameleon.Tail_Box, b => Assert.Equal(stab, b.tag));

        // Ball: the ball rolls in a colour.
        Zone<Boss2_Skill_Trigger>(z => z.BallAttack = true);
        Assert.Equal("tBallAttack", bossAnim.triggers.Last());
        chameleon.BallAttack();   // the animation's event
        // The ball's trigger is t, then a colour, then _Ball.
        Assert.Contains(chameleon.Ball_anim.triggers.Last(), colours.Select(c => "t" + c + "_Ball"));

        // Rainbow beam: rainbow hit boxes, and the beam plays and sweeps.
        Zone<Boss2_Skill_Trigger>(z => z.RainbowBeam = true);
        // Rainbow uses the same tBeam_ trigger prefix, and the beam boxes carry a Rainbow tag.
        Assert.Equal("tBeam_Rainbow", chameleon.Tail_anim.triggers.Last());
        Assert.All(chameleon.Beam_Box, b => Assert.Equal("Rainbow", b.tag));
        Host.Run(0.6f);
        Assert.True(chameleon.RainbowBeam.isPlaying);
        Assert.True(chameleon.t_Beam.localPosition.x < -8);
    }

    [Fact]
    public void CorrectColoursLowerTheChameleonsHpUntilItDiesAndTheResultShows()
    {
        // Three HP and Yellow (key D): the first hit leaves 2 with the game not yet over, and two
        // more in one frame kill the Chameleon.
        BuildChameleon(3);
        Host.Run(1);
        Hold(KeyCode.D);
        Touch("OnTriggerEnter2D", Block("Yellow"));
        Step();
        Assert.Equal(2, chameleon.BossHpSlider.value);
        Assert.False(Score.isGameOver());
        for (int i = 0; i < 2; i++) Touch("OnTriggerEnter2D", Block("Yellow"));
        Step();
        Assert.True(chameleon.IsDeath);
        Assert.Equal("tDeath", bossAnim.triggers.Last());
        // Death turns off the HP canvas and the tail, ends the game, shows the result canvas and
        // unlocks exactly one achievement, theme5.
        Assert.False(chameleon.OriginCanvas.activeSelf || chameleon.Tail_anim.gameObject.activeSelf);
        Assert.True(Score.isGameOver() && ResultCanvas.activeSelf);
        Assert.Equal(new[] { "theme5" }, PlayGames.UnlockedAchievements);
    }
}
