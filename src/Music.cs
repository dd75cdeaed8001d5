/*
 * Starts background music on this object's AudioSource and exposes static calls to stop it or play
 * the loaded effect clips as one-shots.
 */
using UnityEngine;

public class Music : MonoBehaviour
{

	public static AudioSource bgm;
	public AudioClip music;

	public static AudioClip pingpong;

	public static AudioClip shengli;
	// Start is called before the first frame update
	void Start()
	{
		bgm = GetComponent<AudioSource>();
		pingpong = Resources.Load<AudioClip>("pingpong");
		shengli = Resources.Load<AudioClip>("shengli");
		bgm.clip = music;
		bgm.Play();
	}

	public static void MusicStop()
	{
		// Requires Start to have assigned bgm first.
		bgm.Stop();
	}

	public static void playShengli()
    {
		bgm.PlayOneShot(shengli);
    }

	public static void playPingpong()
	{
		bgm.PlayOneShot(pingpong);
	}
}
