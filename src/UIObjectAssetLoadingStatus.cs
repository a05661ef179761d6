using UnityEngine;

/// <summary>
/// A stage item's asset download state: the gauge while its field assets are fetched, and the
/// warning played when another stage is tapped meanwhile (its clip hides the warning at the end).
/// </summary>
public class UIObjectAssetLoadingStatus : MonoBehaviour
{
    [SerializeField] GameObject objGauge = null;
    [SerializeField] UILabel labelGauge = null;
    [SerializeField] Animation animOtherLoading = null;

    public void UpdateAssetLoadingGauge(float rate)
    {
        objGauge.SetActive(true);
        labelGauge.text = Mathf.FloorToInt(rate * 100f + 0.5f) + "%";
    }

    public void PlayEffOtherAssetLoading()
    {
        animOtherLoading.gameObject.SetActive(true);
        AniUtility.ResetPlay(animOtherLoading, animOtherLoading.clip.name);
    }

    public void Clear()
    {
        objGauge.SetActive(false);
        labelGauge.text = string.Empty;
    }
}
