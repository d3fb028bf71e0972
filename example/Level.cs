/*
 * Builds one level's objects and wires their scripts as a scene would, so a driver can play it
 * through Engine. Every GameObject made here, the patrol nodes included, joins Engine.level when
 * it is created, so Engine.Start belongs after the constructor.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

// One small level, wired as a scene would wire it.
public class Level
{
    public GameObject player = new GameObject ("Player") { tag = "Player" };
    public GameObject ghost = new GameObject ("Ghost") { tag = "Ghost" };
    public GameObject room = new GameObject ("Room");
    public GameObject key = new GameObject ("Key");
    public GameObject exit = new GameObject ("Exit");

    public RadioController radio;
    public KeyChain keyChain;
    public PlayerManager death;
    public GhostController ghostController;
    public GhostZoneController zone;
    public AudioSource winAudio;

    public Level ()
    {
        // Engine.Trigger hands scripts the other object's Collider, found by GetComponent, so an
        // object without one would arrive as null.
        foreach (GameObject o in new[] { player, ghost, room, key, exit })
        {
            o.AddComponent<Collider> ();
        }
        radio = player.AddComponent<RadioController> ();
        radio.frequencyText = player.AddComponent<Text> ();
        radio.frequencySlider = player.AddComponent<Slider> ();
        radio.radioSource = player.AddComponent<AudioSource> ();
        keyChain = player.AddComponent<KeyChain> ();
        keyChain.keySound = player.AddComponent<AudioSource> ();
        death = player.AddComponent<PlayerManager> ();
        death.firstPersonController = player.AddComponent<FirstPersonController> ();
        death.radioController = radio;
        death.noiseAndScratches = player.AddComponent<NoiseAndScratches> ();
        death.fadeImage = player.AddComponent<Image> ();
        death.masterMix = new AudioMixer ();
        // deathFade rises in a straight line from 0 to 1 over 5 seconds, giving 0.4 at 2 s;
        // grainFade peaks at 1 at 2 s, then sinks to 0.5 at 5 s.
        death.deathFade = new AnimationCurve (new Keyframe (0, 0), new Keyframe (5, 1));
        death.grainFade = new AnimationCurve (new Keyframe (0, 0), new Keyframe (2, 1), new Keyframe (5, 0.5f));

        ghostController = ghost.AddComponent<GhostController> ();
        // On the slider's scale, where 1000 reads 1.00 MHz, this puts the ghost 120 below the
        // radio's starting value.
        ghostController.frequency = 880;
        ghostController.ghostAudioSource = ghost.AddComponent<AudioSource> ();
        ghost.AddComponent<GhostAI> ().node = new[] { Node (2, 0), Node (2, 2) };

        zone = room.AddComponent<GhostZoneController> ();
        key.AddComponent<KeyController> ().keyID = "Cellar";
        // The chained assignment stores the same AudioSource in WinAudio and in Level.winAudio.
        winAudio = exit.AddComponent<WinAudio> ().winAudio = exit.AddComponent<AudioSource> ();
    }

    static Transform Node (float x, float z)
    {
        Transform node = new GameObject ("Node").transform;
        node.position = new Vector3 (x, 0, z);
        return node;
    }
}
