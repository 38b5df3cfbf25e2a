/*
 * Shows the opening fade and then loads the "_home" scene, caching an ad interstitial first when
 * an ad manager is set.
 */
using System;

[Serializable]
public class _StartManager : UnityEngine.MonoBehaviour
{
    
    public virtual System.Collections.IEnumerator Start()
    {
        if (null != _GameManager.chartboostManager)
            _GameManager.chartboostManager.cacheInterstitial();
        StartCoroutine_Auto(_GameManager.fadeManager.FadeIn());
        // The waits run alongside the fade coroutines rather than waiting for them to finish;
        // fadeManager must already be set when Start runs.
        yield return new UnityEngine.WaitForSeconds(2);
        StartCoroutine_Auto(_GameManager.fadeManager.FadeOut());
        yield return new UnityEngine.WaitForSeconds(0.5f);
        UnityEngine.Application.LoadLevel("_home");
    }
}
