/*
 * Drives the level by hand through patrol frames, the room, tuning, leaving, the key, the exit and
 * then death, printing each outcome. Engine state is static, so each step sees whatever the step
 * before left.
 */
using System;
using UnityEngine;

// Plays the engine's part for one small level and prints what each job did.
Level level = new Level ();
RadioController radio = level.radio;
AudioSource ghostVoice = level.ghostController.ghostAudioSource;
Engine.Start ();
Console.WriteLine ($"Radio on: {radio.frequencyText.text}, slider {radio.frequencySlider.value}");

Console.Write ("Ghost patrol, a second a step:");
for (int second = 0; second < 8; second++)
{
    Engine.Frame (1);
    Console.Write (" " + level.ghost.transform.position);
}

Engine.Trigger ("OnTriggerEnter", level.room, level.ghost);
Engine.Trigger ("OnTriggerEnter", level.room, level.player);
Console.WriteLine ($"\nIn the room: static playing {radio.radioSource.isPlaying}");

// The axis stays held across the five 0.1 s frames and is reset afterwards; otherwise every later
// Frame would keep turning the dial.
Input.axis["Change Frequency"] = -1;
for (int frame = 0; frame < 5; frame++)
{
    Engine.Frame (0.1f);
    Console.WriteLine ($"Dial {radio.frequencyText.text}: ghost volume {ghostVoice.volume:0.00}");
}
Input.axis["Change Frequency"] = 0;

Engine.Trigger ("OnTriggerExit", level.room, level.player);
// A frame runs before the values are read, as the tests also do after an exit.
Engine.Frame (0.1f);
Console.WriteLine ($"Out of the room: static playing {radio.radioSource.isPlaying}, ghost volume {ghostVoice.volume}");

Engine.Trigger ("OnTriggerEnter", level.key, level.player);
Console.WriteLine ($"Key: held {level.keyChain.HasKey ("Cellar")}, sound {level.keyChain.keySound.isPlaying}, in the level {Engine.level.Contains (level.key)}");

Engine.Trigger ("OnTriggerEnter", level.exit, level.player);
Console.WriteLine ($"Exit: win audio playing {level.winAudio.isPlaying}");

PlayerManager death = level.death;
death.Die ();
// The tests expect Engine.level to be emptied between 5 and 5.5 s after Die; once it is empty,
// Frame reaches no scripts.
for (int second = 1; second <= 6; second++)
{
    Engine.Frame (1);
    death.masterMix.GetFloat ("StaticVolume", out float staticVolume);
    Console.WriteLine ($"Dead {second} s: fade {death.fadeImage.color.a:0.00}, grain {death.noiseAndScratches.grainIntensityMin:0.00}, static {staticVolume}, reloaded {Engine.level.Count == 0}");
}
