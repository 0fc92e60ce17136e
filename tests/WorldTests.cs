/*
 * Plays level mechanics end to end through Scene and Rig: a puzzle that opens a crystal box and
 * raises a podium, gateway sockets that spend held crystals and open a portal that moves the
 * player, clock weights pulled in order, triggered scenery, volumes walked into, and ambient
 * props. Every test builds its objects before Load, so they wake as a loaded level does. It then
 * advances time in 0.02 s frames and checks positions, activity and sound at chosen moments.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// The object is switched off before Load, so activating the root leaves it asleep; if a test
    /// later sees it active, the code under test turned it on.
    /// </summary>
    static GameObject Hidden(Scene scene, string name)
    {
        GameObject thing = scene.Add<Renderer>(name).gameObject;
        thing.SetActive(false);
        return thing;
    }

    /// <summary>
    /// The crystal is tied to the rig's player, and its icon stays off until pickup; timeOnScreen 1
    /// is what the 0.9 s and 1.1 s checks below bracket.
    /// </summary>
    static CrystalObject Crystal(Rig rig, string name)
    {
        CrystalObject crystal = rig.Add<CrystalObject>(name);
        crystal.player = rig.player;
        crystal.uiCrystal = rig.Add<UICrystal>(name + " Icon");
        crystal.uiCrystal.timeOnScreen = 1f;
        crystal.uiCrystal.gameObject.SetActive(false);
        return crystal;
    }

    [Fact]
    public void CrystalsComeFromOpenedBoxesAndRisenPodiumsAndShowTheirIconForAWhile()
    {
        var rig = new Rig();
        Combination dialLock = rig.Puzzle<Combination>();
        CombinationDial dial = rig.Piece<CombinationDial>(dialLock);
        dial.targetNumber = 1;
        dialLock.dials = new[] { dial };
        CrystalBox box = dialLock.crystalBox = rig.Add<CrystalBox>("Crystal Box");
        box.door = rig.Add<CrystalBoxDoor>("Box Door", box);
        box.crystal = Crystal(rig, "Boxed Crystal");
        box.crystal.interactive = false;
        CrystalPodium podium = rig.Add<CrystalPodium>("Podium");
        podium.crystal = Crystal(rig, "Podium Crystal");
        dialLock.triggerable = podium;
        rig.Load();
        Assert.False(box.crystal.Interact());
        Assert.False(podium.crystal.gameObject.activeSelf);
        // Use clicks the puzzle 1.5 units ahead. The press at the centre then hits the dial, and
        // one press is expected to reach its target of 1 and solve the lock. After 1.5 s, the box
        // door and the podium have finished moving.
        rig.Use();
        Scene.Press(0);
        Scene.Run(1.5f);
        Assert.Equal(-0.35f, box.door.transform.position.y, 4);
        Assert.Equal(1f, podium.transform.position.y, 4);
        Assert.True(podium.crystal.gameObject.activeSelf);
        Assert.True(box.crystal.Interact());
        Assert.Equal(1, rig.player.GetCrystalCount());
        Assert.False(box.crystal.gameObject.activeSelf);
        // The icon appears on pickup and lasts timeOnScreen, 1 s, so it is still shown at 0.9 s
        // and gone by 1.1 s.
        Scene.Run(0.9f);
        Assert.True(box.crystal.uiCrystal.gameObject.activeSelf);
        Scene.Run(0.2f);
        Assert.False(box.crystal.uiCrystal.gameObject.activeSelf);
    }

    [Fact]
    public void GatewaySocketsTakeOneHeldCrystalEachAndTheFullCountOpensThePortal()
    {
        var rig = new Rig();
        AfterlifeGateway gateway = rig.Add<AfterlifeGateway>("Gateway");
        gateway.maxCrystals = 2;
        gateway.musicManager = rig.music;
        gateway.waitingRoom = Hidden(rig, "Waiting Room");
        // The doors sit at x -1 and 1 with moveOffset equal to their side, so opening should carry
        // them to -2 and 2.
        gateway.doors = new[] { -1, 1 }.Select(side =>
        {
            AfterlifeGatewayDoor door = rig.Add<AfterlifeGatewayDoor>("Door", null, side, 0, 5);
            door.moveOffset = side;
            return door;
        }).ToArray();
        AfterlifePortal portal = gateway.portal = rig.Interactive<AfterlifePortal>(0, 1.5f);
        portal.player = rig.body;
        // The collider starts off; the gateway is expected to enable it only once both sockets are
        // filled.
        portal.GetComponent<BoxCollider>().enabled = false;
        AfterlifeGatewaySocket[] sockets = Enumerable.Range(0, 2).Select(i =>
        {
            AfterlifeGatewaySocket socket = rig.Add<AfterlifeGatewaySocket>("Socket", null, i, 0, 4);
            socket.gateway = gateway;
            socket.player = rig.player;
            socket.crystal = rig.Add<CrystalObject>("Socket Crystal", socket);
            Scene.With<BoxCollider>(socket.crystal);
            return socket;
        }).ToArray();
        rig.Load();
        rig.music.PlayByIndex(0);
        Scene.Run(3f);
        // A socket refuses while no crystals are held. With three held, the first use takes one,
        // and a repeat on the same socket takes none, leaving 2.
        Assert.False(sockets[0].Interact());
        rig.player.IncrementCrystals(3);
        Assert.True(sockets[0].Interact());
        Assert.False(sockets[0].Interact());
        Assert.Equal(2, rig.player.GetCrystalCount());
        Assert.True(sockets[0].crystal.gameObject.activeSelf);
        // One filled socket out of maxCrystals 2 leaves the waiting room hidden, the portal's
        // collider off and the second track at full volume.
        Assert.False(gateway.waitingRoom.activeSelf || portal.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1f, rig.tracks[1].volume);
        Assert.True(sockets[1].Interact());
        Assert.True(gateway.waitingRoom.activeSelf && portal.GetComponent<BoxCollider>().enabled);
        Scene.Run(3f);
        Assert.Equal(-2f, gateway.doors[0].transform.position.x, 4);
        Assert.Equal(2f, gateway.doors[1].transform.position.x, 4);
        Assert.Equal(0f, rig.tracks[1].volume);
        // Using the portal stops walking, so holding W for 3.5 s leaves z at 0 while the overlay
        // fades nearly opaque; 0.6 s later the player stands at a fixed destination.
        rig.Use();
        Scene.Hold(KeyCode.W, 3.5f);
        Assert.Equal(0f, rig.body.transform.position.z);
        Assert.InRange(rig.overlay.GetComponent<Renderer>().material.color.a, 0.95f, 1f);
        Scene.Run(0.6f);
        Assert.True(rig.body.transform.position == new Vector3(33f, 0.88f, 25f));
    }

    [Fact]
    public void ClockWeightsPulledInOrderAfterItsDoorOpensShowTheOutsideAndMoveThePlayer()
    {
        var rig = new Rig();
        Clock clock = rig.Add<Clock>("Clock");
        clock.player = rig.body;
        // The weights' position strings must be pulled as 1, 3, 2 to match.
        clock.correctOrder = "132";
        clock.outside = Hidden(rig, "Outside");
        clock.weights = Enumerable.Range(1, 3).Select(i =>
        {
            ClockWeight weight = rig.Add<ClockWeight>("Weight", clock, i, 0, 0);
            weight.clock = clock;
            weight.position = i.ToString();
            // The weights start non-interactive, and the first Pull shows that pulls do nothing
            // until the ClockDoor has been used.
            weight.interactive = false;
            return weight;
        }).ToArray();
        rig.Interactive<ClockDoor>(0, 1.5f).clock = clock;
        rig.Load();
        // Interacts with each weight by its 1-based number, then advances 2 s.
        void Pull(params int[] order)
        {
            foreach (int i in order)
            {
                clock.weights[i - 1].Interact();
            }
            Scene.Run(2f);
        }
        Pull(1, 3, 2);
        Assert.False(clock.outside.activeSelf);
        // After the door opens, a wrong order shows nothing, and a correct order afterwards still
        // works.
        rig.Use();
        Pull(1, 2, 3);
        Assert.False(clock.outside.activeSelf);
        Pull(1, 3, 2);
        Assert.True(clock.outside.activeSelf);
        // The move is delayed: the player is still at the origin 2 s after the correct pulls but
        // has moved by 4.1 s.
        Assert.Equal(Vector3.zero, rig.body.transform.position);
        Scene.Run(2.1f);
        Assert.True(rig.body.transform.position == new Vector3(173.7f, 0.88f, 40f));
    }

    [Fact]
    public void TriggeredSceneryRunsItsMotionParticlesAndSound()
    {
        var scene = new Scene();
        CremationDoor door = scene.Add<CremationDoor>("Cremation Door");
        door.hideOnClose = new[] { scene.Add<Renderer>("Body").gameObject };
        door.showOnClose = new[] { Hidden(scene, "Ashes") };
        door.showOnOpen = new GameObject[0];
        door.flameParticles = new[] { Hidden(scene, "Door Flames") };
        CremationFlamers flamers = scene.Add<CremationFlamers>("Flamers");
        AudioSource roar = Scene.With<AudioSource>(flamers);
        flamers.hideOnCompletion = new GameObject[0];
        flamers.showOnCompletion = new[] { Hidden(scene, "Embers") };
        CremationFlames flames = scene.Add<CremationFlames>("Flames");
        flames.particles = scene.Add<ParticleSystem>("Flame Particles", flames);
        flames.particles.gameObject.SetActive(false);
        flamers.flames = new[] { flames };
        GuillotineBlade blade = scene.Add<GuillotineBlade>("Blade");
        AudioSource bladeSound = Scene.With<AudioSource>(blade);
        blade.impactAudioClip = new AudioClip();
        DrainingWater water = scene.Add<DrainingWater>("Water");
        OldSparky chair = scene.Add<OldSparky>("Old Sparky");
        chair.timeSparking = 1f;
        chair.sparkParticles = scene.Add<ParticleSystem>("Sparks", chair);
        chair.sparkParticles.playOnAwake = false;
        OpeningCasket casket = scene.Add<OpeningCasket>("Casket");
        scene.Load();
        Scene.Run(0.2f);
        // The casket opens on its own, reaching 15 to 25 degrees after 0.2 s and 110 degrees 6.7 s
        // after Load.
        Assert.InRange(Scene.Turned(casket), 15f, 25f);
        foreach (TriggerableObject triggerable in new TriggerableObject[] { door, flamers, blade, water, chair })
        {
            triggerable.Trigger();
        }
        Assert.True(roar.isPlaying && bladeSound.isPlaying && flames.particles.isPlaying && chair.sparkParticles.isPlaying);
        Assert.True(door.flameParticles[0].activeSelf);
        // From here on, times count from the Trigger calls. timeSparking 1 makes the sparks stop
        // between 0.9 s and 1.2 s, together with the flames. Meanwhile the blade's source swaps to
        // the impact clip once the blade has fallen.
        Scene.Run(0.9f);
        Assert.True(flames.particles.isPlaying && chair.sparkParticles.isPlaying);
        Assert.Equal(-3.1f, blade.transform.position.y, 4);
        Assert.Same(blade.impactAudioClip, bladeSound.clip);
        Assert.True(bladeSound.isPlaying);
        Scene.Run(0.3f);
        Assert.False(flames.particles.isPlaying || chair.sparkParticles.isPlaying);
        Assert.True(flamers.showOnCompletion[0].activeSelf);
        // Triggering the chair again after its sparks ended starts them once more.
        chair.Trigger();
        Scene.Run(0.5f);
        Assert.True(chair.sparkParticles.isPlaying);
        // At 3.1 s the door is down, with the body swapped for ashes; by 6.5 s it is back near 0,
        // its flames are off and the water has drained.
        Scene.Run(1.4f);
        Assert.InRange(door.transform.position.y, -0.75f, -0.6f);
        Assert.False(door.hideOnClose[0].activeSelf);
        Assert.True(door.showOnClose[0].activeSelf);
        Scene.Run(3.4f);
        Assert.InRange(door.transform.position.y, -0.011f, 0f);
        Assert.False(door.flameParticles[0].activeSelf);
        Assert.Equal(-0.5f, water.transform.position.y, 4);
        Assert.Equal(110f, Scene.Turned(casket), 1);
    }

    [Fact]
    public void WalkingIntoVolumesCrossFadesTheMusicHidesAnObjectAndTiesThePlayerDown()
    {
        var rig = new Rig();
        // The volumes lie across the player's path at z 1.5, 3.5 and 5.5, so walking along +z
        // reaches them in that order.
        T Volume<T>(float z) where T : Trigger, new()
        {
            T volume = rig.Add<T>(typeof(T).Name, null, 0, 0, z);
            Scene.With<BoxCollider>(volume).isTrigger = true;
            return volume;
        }
        MusicTrigger music = Volume<MusicTrigger>(1.5f);
        music.musicManager = rig.music;
        music.musicIndex = 1;
        ObjectDisableTrigger hide = Volume<ObjectDisableTrigger>(3.5f);
        hide.objectToDisable = rig.Add<Renderer>("Wall").gameObject;
        PlayerLockTrigger tie = Volume<PlayerLockTrigger>(5.5f);
        tie.lockPlayerToObject = rig.Add<Renderer>("Lift", null, 0, 0, 7).gameObject;
        rig.Load();
        rig.music.PlayByIndex(0);
        // The first track plays for 2 s before walking, and another 2 s pass after entering the
        // music volume. The new clip ends up on the first source at full volume, with the second
        // source silent.
        Scene.Run(2f);
        Scene.Hold(KeyCode.W, 0.6f);
        Scene.Run(2f);
        Assert.Same(rig.music.music[1], rig.tracks[0].clip);
        Assert.True(rig.tracks[0].isPlaying);
        Assert.Equal(1f, rig.tracks[0].volume);
        Assert.Equal(0f, rig.tracks[1].volume);
        Assert.True(hide.objectToDisable.activeSelf);
        // Each further 0.8 s of W carries the player into the next volume.
        Scene.Hold(KeyCode.W, 0.8f);
        Assert.False(hide.objectToDisable.activeSelf);
        Scene.Hold(KeyCode.W, 0.8f);
        Assert.Same(tie.lockPlayerToObject.transform, rig.body.transform.parent);
        // Once the player is tied to the lift, holding W leaves z unchanged.
        float stopped = rig.body.transform.position.z;
        Assert.InRange(stopped, 4.5f, 4.6f);
        Scene.Hold(KeyCode.W, 0.5f);
        Assert.Equal(stopped, rig.body.transform.position.z);
    }

    [Fact]
    public void AmbientPropsSpinPulseLoopTheirMovieAndTheMazeTiltsUpToItsLimit()
    {
        var scene = new Scene();
        RotatingProps prop = scene.Add<RotatingProps>("Prop");
        ClockHand hand = scene.Add<ClockHand>("Clock Hand");
        hand.rotateSpeed = 30f;
        EmissionPulse pulse = scene.Add<EmissionPulse>("Pulse");
        pulse.changeRate = 0.5f;
        Material glow = Scene.With<Renderer>(pulse).material;
        glow.SetColor("_EmissionColor", new Color(1, 1, 1, 1));
        var movie = new MovieTexture();
        Scene.With<Renderer>(scene.Add<EternalViewScreen>("Screen")).material.mainTexture = movie;
        BallMazeTopLayer top = scene.Add<BallMazeTopLayer>("Maze Top");
        BallMazeBottomLayer bottom = scene.Add<BallMazeBottomLayer>("Maze Bottom");
        scene.Load();
        Scene.Run(1f);
        // RotatingProps has no fields set, yet it is expected at 50 degrees about y after 1 s;
        // rotateSpeed 30 gives the hand 30 degrees about z.
        Assert.Equal(50f, prop.transform.rotation.eulerAngles.y, 2);
        Assert.Equal(30f, hand.transform.rotation.eulerAngles.z, 2);
        Assert.True(movie.loop && movie.isPlaying);
        Color emission = glow.GetColor("_EmissionColor");
        Scene.Run(0.5f);
        Assert.NotEqual(emission, glow.GetColor("_EmissionColor"));
        // The up arrow tilts the top layer 8 degrees in 0.5 s, about 16 degrees a second. Nine
        // more seconds would add 144 degrees, yet the angle stops near 128, its limit; the left
        // arrow does the same for the bottom layer.
        Scene.Hold(KeyCode.UpArrow, 0.5f);
        Assert.Equal(8f, Scene.Turned(top), 2);
        Scene.Hold(KeyCode.UpArrow, 9f);
        Assert.InRange(Scene.Turned(top), 128f, 128.4f);
        Scene.Hold(KeyCode.LeftArrow, 9f);
        Assert.InRange(Scene.Turned(bottom), 128f, 128.4f);
    }
}
