/*
 * Draws Value, from 0 to 100, as the width of the first child's RectTransform relative to that
 * child's starting width. It shows Caption in the second child's Text. A width near zero loads
 * FailScene, so running out of durability ends the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarBehaviour : MonoBehaviour
{
    [Range(0, 100)]
    public int Value;
    public string Caption;
    private RectTransform Filler;
    private GameObject CaptionObj;
    float fillerMaxWidth;
    // Use this for initialization
    void Start()
    {
        Filler = transform.GetChild(0).gameObject.GetComponent<RectTransform>();
        fillerMaxWidth = Filler.rect.width;
        CaptionObj = transform.GetChild(1).gameObject;
    }
    void Update()
    {
        ChangeFiller();

        CaptionObj.GetComponent<Text>().text = Caption;
    }

    private void ChangeFiller()
    {
        // Value 50 with a starting width of 200 gives 100.
        float newWidth = this.Value * fillerMaxWidth / 100;
        if (newWidth < 0.0001)
        {
            Application.LoadLevel("FailScene");
        }
        Filler.sizeDelta = new Vector2(newWidth, Filler.rect.height);
    }


}
