/*
 * Plays the side effects of an explosion once per instance on its first Update: optional
 * vibration, a sound object, and a shake when fewer than two are counted.
 */
using UnityEngine;

public class Explosion : MeshMaker
{
    // Properties
    public int _speedTime;

    // Variables
    private float timer;
    public int _currentFrameToLoad;
    public int _scale;

    public int onlyoneSound = 0;

    void Start()
    {
        onlyoneSound = 0;
    }

    void Update()
    {
        // onlyoneSound gates this block so it runs only on the first frame of each instance.
        if (onlyoneSound == 0)
        {
        // Without braces, this condition governs only the Vibrate call; the rest of the block
        // always runs.
        if (
            PlayerPrefs.GetInt("OnVibra") == 1)
            iPhoneUtils.Vibrate();
            
               GameObject _boom = (GameObject)Instantiate(Prefabs._Explosion[2]);
               onlyoneSound = 1;
                     _boom.transform.parent = GameObject.Find("SoundsExplosion").transform;
                     // Volume is SoundLevel divided by 20; for example, 10 gives 0.5. Objects
                     // named bigExplosion play 1.5 times louder, which gives 0.75 in that case.
                     _boom.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("SoundLevel")/20f;
                     if (gameObject.name.StartsWith("bigExplosion"))
                     {
                         _boom.GetComponent<AudioSource>().volume = _boom.GetComponent<AudioSource>().volume*1.5f;
                     }

                     if (GameManager.ShakeCount < 2)
                     {
                         GameManager.StartShake();
                     }
                     
        }
    }
}
