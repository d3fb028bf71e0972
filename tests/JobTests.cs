/*
 * Checks each job of the level's scripts by driving the stub Engine directly through frames of
 * chosen length, trigger messages and the Change Frequency axis. xUnit makes a new JobTests for
 * every test, so each test starts with a cleared Engine.level, a fresh Level and one Start pass;
 * Input.axis is set only by Turn.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class: the engine's state is static, so these run one at a time.
public class JobTests
{
    Level level;

    public JobTests ()
    {
        // Without this, objects left from the previous test would stay in Engine.level and still
        // get Start, Update and tag lookups.
        Engine.level.Clear ();
        level = new Level ();
        Engine.Start ();
    }

    /// <summary>
    /// Sets the axis for one frame of the given length; the value stays in place for later frames
    /// until it is changed.
    /// </summary>
    void Turn (float axis, float seconds)
    {
        Input.axis["Change Frequency"] = axis;
        Engine.Frame (seconds);
    }

    [Fact]
    public void GhostPatrolsNodesThenSpawnThenAgain ()
    {
        // Steps of 3 reach node 0, node 1 and spawn; a step of 1 then heads for node 0 again.
        Vector3[] points = { new Vector3 (2, 0, 0), new Vector3 (2, 0, 2), new Vector3 (0, 0, 0), new Vector3 (1, 0, 0) };
        for (int i = 0; i < 4; i++)
        {
            // From the origin the ghost moves 2, 2 and about 2.83 units, each within a 3-second
            // step; the final 1 s step moves it one unit toward (2, 0, 0).
            Engine.Frame (i < 3 ? 3 : 1);
            Assert.Equal (points[i], level.ghost.transform.position);
        }
    }

    [Fact]
    public void RadioTunesClampsAndCollectsGhosts ()
    {
        Assert.Equal ("1.00 MHz", level.radio.frequencyText.text);
        Assert.Equal (1000, level.radio.frequencySlider.value);
        // Ten seconds at full axis run past both ends, so the text shows the clamped top and
        // bottom readings.
        Turn (1, 10);
        Assert.Equal ("1.70 MHz", level.radio.frequencyText.text);
        Turn (-1, 10);
        Assert.Equal ("535 KHz", level.radio.frequencyText.text);

        // The private field is read by name, so renaming it breaks this test only when it runs.
        var ghosts = (List<GhostController>)typeof (RadioController).GetField ("ghost", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (level.radio);
        Assert.Equal (new[] { level.ghostController }, ghosts);
        level.radio.AddActiveGhost (new GhostController ());
        level.radio.RemoveActiveGhost (level.ghostController);
        Assert.Single (ghosts);
        Assert.DoesNotContain (level.ghostController, ghosts);
    }

    [Fact]
    public void GhostInRoomIsHeardWhenTunedAndMutedOnLeaving ()
    {
        Engine.Trigger ("OnTriggerEnter", level.room, level.ghost);
        Engine.Trigger ("OnTriggerEnter", level.room, level.player);
        AudioSource voice = level.ghostController.ghostAudioSource;
        // The asserts fit a dial moving 300 per second at full axis: 0.4 s brings 1000 down to the
        // ghost's 880, and a further 0.1 s goes 30 past, half the falloff, where 0.866 is
        // expected.
        Turn (0, 0.1f); // 120 off, twice the falloff
        Assert.Equal (0, voice.volume);
        Turn (-1, 0.4f);
        Assert.Equal (1, voice.volume, 3);
        Turn (-1, 0.1f);
        Assert.Equal (0.866f, voice.volume, 3);
        Engine.Trigger ("OnTriggerExit", level.room, level.ghost);
        Turn (0, 0.1f);
        Assert.Equal (0, voice.volume);
        // With the ghost back in the room, the player leaving alone must still mute it.
        Engine.Trigger ("OnTriggerEnter", level.room, level.ghost);
        Turn (0, 0.1f);
        Engine.Trigger ("OnTriggerExit", level.room, level.player);
        Turn (0, 0.1f);
        Assert.Equal (0, voice.volume);
    }

    [Fact]
    public void RoomsTrackGhostsAndThePlayer ()
    {
        Engine.Trigger ("OnTriggerEnter", level.room, level.ghost);
        Assert.Contains (level.ghostController, level.zone.ghostInRoom);
        Engine.Trigger ("OnTriggerEnter", level.room, level.player);
        Assert.Same (level.zone, level.radio.currentGhostZone);
        Assert.True (level.radio.radioSource.isPlaying);

        Engine.Trigger ("OnTriggerExit", level.room, level.ghost);
        Assert.Empty (level.zone.ghostInRoom);
        Engine.Trigger ("OnTriggerExit", level.room, level.player);
        Assert.Null (level.radio.currentGhostZone);
        Assert.False (level.radio.radioSource.isPlaying);
    }

    [Fact]
    public void LeavingAnotherRoomKeepsTheCurrentOne ()
    {
        GameObject hall = new GameObject ("Hall");
        hall.AddComponent<Collider> ();
        GhostZoneController hallZone = hall.AddComponent<GhostZoneController> ();
        Engine.Trigger ("OnTriggerEnter", level.room, level.player);
        Engine.Trigger ("OnTriggerEnter", hall, level.player);
        // Leaving a room that is no longer current changes nothing: the hall stays current and the
        // static keeps playing.
        Engine.Trigger ("OnTriggerExit", level.room, level.player);
        Assert.Same (hallZone, level.radio.currentGhostZone);
        Assert.True (level.radio.radioSource.isPlaying);
    }

    [Fact]
    public void PlayerPicksUpKeyOthersDoNot ()
    {
        Engine.Trigger ("OnTriggerEnter", level.key, level.ghost);
        Assert.False (level.keyChain.HasKey ("Cellar"));
        Assert.Contains (level.key, Engine.level);
        Engine.Trigger ("OnTriggerEnter", level.key, level.player);
        Assert.True (level.keyChain.HasKey ("Cellar"));
        Assert.True (level.keyChain.keySound.isPlaying);
        Assert.DoesNotContain (level.key, Engine.level);
    }

    [Fact]
    public void DuplicateKeyOutlivesOneRemove ()
    {
        // Keys are counted rather than held as a set, so two adds need two removes.
        level.keyChain.AddKey ("Cellar");
        level.keyChain.AddKey ("Cellar");
        level.keyChain.RemoveKey ("Cellar");
        Assert.True (level.keyChain.HasKey ("Cellar"));
        level.keyChain.RemoveKey ("Cellar");
        Assert.False (level.keyChain.HasKey ("Cellar"));
    }

    [Fact]
    public void DeathFadesIntoStaticThenReloads ()
    {
        PlayerManager death = level.death;
        death.Die ();
        Assert.False (death.firstPersonController.enabled);
        // Two seconds after Die the fade alpha is deathFade's 0.4 and the grain is at grainFade's
        // peak of 1, and the dial has not moved despite full axis.
        Turn (1, 2);
        Assert.Equal ("1.00 MHz", level.radio.frequencyText.text);
        Assert.Equal (0.4f, death.fadeImage.color.a, 3);
        Assert.Equal (1, death.noiseAndScratches.grainIntensityMax);
        death.masterMix.GetFloat ("StaticVolume", out float volume);
        Assert.Equal (8, volume);

        // Five seconds in, the level still stands; by 5.5 s StaticVolume is 0 and the reload has
        // emptied Engine.level.
        Engine.Frame (3);
        Assert.NotEmpty (Engine.level);
        Engine.Frame (0.5f);
        death.masterMix.GetFloat ("StaticVolume", out volume);
        Assert.Equal (0, volume);
        Assert.Empty (Engine.level);
    }

    [Fact]
    public void AnyColliderAtTheExitWins ()
    {
        Engine.Trigger ("OnTriggerEnter", level.exit, level.ghost);
        Assert.True (level.winAudio.isPlaying);
    }
}
