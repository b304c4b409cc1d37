/*
 * Plays numbered sound effects through one AudioSource. Other scripts call the named Play methods
 * through the static Instence, and each method passes a fixed index into ClipLst. Because the
 * source is shared, a new clip replaces the one playing.
 */
using UnityEngine;
public class VoiceContorller : MonoBehaviour
{

    public static VoiceContorller Instence;

    private AudioSource m_audioSource;

    /// <summary>
    /// The order must match indices 0 to 9 used by the Play methods.
    /// </summary>
    public AudioClip[] ClipLst;



    void Awake()
    {
        Instence = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on this GameObject; otherwise this is null and PlayAudioClip
        // throws.
        m_audioSource = GetComponent<AudioSource>();
    }


    /// <summary>
    /// 播放音乐
    /// </summary>
    /// <param name="index"></param>
    public void PlayAudioClip(int index)
    {
        // A disabled source stays silent and an index past the array end is ignored, but a
        // negative index throws IndexOutOfRangeException.
        if(m_audioSource.enabled)
        {
            if (ClipLst!=null&& index < ClipLst.Length)
            {
                m_audioSource.clip = ClipLst[index];
                m_audioSource.Play();
            }

        }

    }

    public void PlayDiJi()
    {
        PlayAudioClip(0);
    }

    public void PlayDaoJiShi()
    {
        PlayAudioClip(1);
    }

    public void PlayHuoBi()
    {
        PlayAudioClip(2);
    }

    public void PlayDaCuoOrDianCuo()
    {
        PlayAudioClip(3);
    }

    public void PlayDaDui()
    {
        PlayAudioClip(4);
    }

    public void PlayLose()
    {
        PlayAudioClip(5);
    }

    public void PlayWin()
    {
        PlayAudioClip(6);
    }

    public void PlayMove()
    {
        PlayAudioClip(7);
    }
    public void PlayDaoDaMuDi()
    {
        PlayAudioClip(8);
    }

    public void PlayTpVoice()
    {
        PlayAudioClip(9);
    }
}
