/*
 * On death, turns off movement and the radio, then each frame fades the screen to black and eases
 * film grain along curves while raising static volume, and reloads the current scene after five
 * seconds.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

public class PlayerManager : MonoBehaviour
{
    public AnimationCurve deathFade;
    public AnimationCurve grainFade;

    public FirstPersonController firstPersonController;
    public RadioController radioController;
    public NoiseAndScratches noiseAndScratches;
    public Image fadeImage;
    public AudioMixer masterMix;

    bool isDead = false;

    float step;

	// Update is called once per frame
	void Update () {
		if (isDead)
        {
            Fade();
        }
	}

    public void Die()
    {
        isDead = true;
        firstPersonController.enabled = false;
        radioController.enabled = false;
    }

    public void Fade()
    {
        // The step value counts seconds since death and drives both curves and the static level.
        step += Time.deltaTime;

        noiseAndScratches.grainIntensityMin = grainFade.Evaluate(step);
        noiseAndScratches.grainIntensityMax = grainFade.Evaluate(step);

        fadeImage.color = new Color(0, 0, 0, deathFade.Evaluate(step));

        // Static rises by 4 per second, reaching about 20 when the reload happens.
        masterMix.SetFloat("StaticVolume", step * 4);

        // Static is zeroed before the active scene is reloaded, which restarts the level.
        if (step > 5)
        {
            masterMix.SetFloat("StaticVolume", 0);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
