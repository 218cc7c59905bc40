/*
 * Each frame, the 128 spectrum bands of the audio listener are summed, and that sum, scaled by the
 * slider and bili, pushes the xiaoren transform while the static xiaoren_box flag is set and Music
 * is playing. Which branch runs depends on whether this object is within 0.1 of xiangzi or of
 * xiaoren. Power counts seconds of qualifying play. Passing a threshold starts a single iTween
 * tip-over to x = 272, and IsZhan then stops further counting. Again reloads the scene, and Start
 * resets the shared flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class getsound : MonoBehaviour
{
    public Transform P1;
    public AudioClip theSound;
    public float bili;
    public Transform xiangzi;
    public Transform xiaoren;
    /// <summary>
    /// Static, so phy_chu_002_xiaoren's collision callbacks can write it. Start resets it so a
    /// reloaded scene does not keep the old value.
    /// </summary>
    public static bool xiaoren_box = false;
    public Slider sd;
    public float yy;
    private float Power;
    /// <summary>
    /// Stays true until the tip-over has been started; after that, Power is no longer accumulated.
    /// </summary>
    private bool IsZhan;
    private AudioSource Music;
    // Use this for initialization
    private void Start()
    {
        xiaoren_box = false;
        IsZhan = true;
        Music = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    private void Update()
    {
        // The sample count passed to GetSpectrumData must be a power of two, and 128 matches the
        // loop below.
        float[] f1 = AudioListener.GetSpectrumData(128, 0, FFTWindow.BlackmanHarris);
        float sum = 0;
        for (int c = 0; c < 128; c++)
        {
            sum += f1[c];
        }
        Music.volume = sd.value;

        if (Vector3.Distance(transform.position, xiangzi.position) < 0.1f)
        {
            if (xiaoren_box && Music.isPlaying)
            {
                Quaternion q1 = xiaoren.transform.localRotation;
                Vector3 xz1 = q1.eulerAngles;
                // Euler angles are read in the range 0 to 360, so after the tip-over x reads about
                // 272, fails this test, and the else branch pushes along local z instead.
                if (xz1.x < 10)
                {
                    // Translate works in local space by default. Sideways jitter is at most ±0.001
                    // times the slider, and lift is slider × sum × bili.
                    xiaoren.Translate(new Vector3(sd.value * Random.Range(-0.001f, 0.001f), sd.value * sum * bili, sd.value * Random.Range(-0.001f, 0.001f)));
                    if (sd.value == 1)
                    {
                        if (IsZhan)
                        {
                            Power += Time.deltaTime;
                            // The slider must sit exactly at 1 for more than 2 seconds in a row.
                            if (Power > 2f)
                            {
                                iTween.RotateTo(xiaoren.gameObject, new Vector3(272, 0, 0), 0.2f);
                                IsZhan = false;
                            }
                        }
                    }
                    else if (IsZhan)
                    {
                        // Any slider value below 1 restarts the count while the figure is still
                        // upright.
                        Power = 0;
                    }
                }
                else
                {
                    xiaoren.Translate(new Vector3(sd.value * Random.Range(-0.001f, 0.001f), sd.value * Random.Range(-0.001f, 0.001f), sd.value * sum * bili));
                }
            }
        }
        else if (Vector3.Distance(transform.position, xiaoren.transform.position) < 0.1f)
        {
            Vector3 P = xiaoren.transform.position;
            // Only acts while the figure's world height is above 0.12.
            if (P.y > 0.12f && xiaoren_box && Music.isPlaying)
            {
                xiaoren.Translate(new Vector3(sd.value * Random.Range(-0.001f, 0.001f), sd.value * sum * bili, sd.value * Random.Range(-0.001f, 0.001f)));
                if (IsZhan)
                {
                    Power += Time.deltaTime;
                    // In this branch 0.5 seconds of play is enough, and there is no full-slider
                    // requirement.
                    if (Power > 0.5f)
                    {
                        iTween.RotateTo(xiaoren.gameObject, new Vector3(272, 0, 0), 0.2f);
                        IsZhan = false;
                    }
                }
            }
        }
    }
    public void Again()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
