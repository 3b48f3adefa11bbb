/*
 * Lays out a country sprite and a city label side by side around a fixed centre. Set records the
 * starting layout from the two widgets, and Rend then picks the sprite name and label text from
 * the ids and recentres the pair, so Set must run first. RendSprite must run before RendLabel,
 * because the label step reads whether the sprite is active and how wide it is.
 */
using UnityEngine;

public class CountryAndCityItem
{
    private float offset;
    private UILabel cityLabel;
    private UISprite countrySpr;
    private Vector3 countryPos = Vector3.zero;
    private Vector3 cityPos = Vector3.zero;
    private Vector3 midPos = Vector3.zero;
    private Vector3 startPos = Vector3.zero;

    public CountryAndCityItem() { }

    /// <summary>
    /// Example: a sprite at x 100 with width 40 and a label at x 130 with combined width 100 give a
    /// startPos x of 80, a midPos x of 130 and an offset of 50, which is the label's distance from
    /// the pair's left edge.
    /// </summary>
    public void Set(UISprite country, UILabel city)
    {
        float width = country.width + city.width;
        this.countrySpr = country;
        this.startPos = this.countrySpr.transform.localPosition - Vector3.right * (float)country.width * 0.5f;
        this.cityLabel = city;
        this.cityPos = this.cityLabel.transform.localPosition;
        this.midPos = startPos + Vector3.right * width * 0.5f;
        this.offset = this.cityPos.x - this.startPos.x;
    }

    public void Rend(uint countryID, uint cityID)
    {
        // With both ids set, the flag and the city are shown. With only the country set, the flag
        // and the country's configured name are shown. Any other case hides the flag and shows the
        // city string, even for a city id of 0.
        if (countryID > 0 && cityID > 0)
        {
            this.RendSprite(QQMath.GetCountryStr((int)countryID), true);
            this.RendLabel(QQMath.GetCityStr((int)cityID));
        }
        else if (countryID > 0 && cityID == 0)
        {
            this.RendSprite(QQMath.GetCountryStr((int)countryID), true);
            this.RendLabel(Singleton<ConfigManager>.Instance.GetCountryConfig((int)countryID).name);
        }
        else
        {
            this.RendSprite(string.Empty, false);
            this.RendLabel(QQMath.GetCityStr((int)cityID));
        }
    }

    private void RendSprite(string str, bool isRend)
    {
        if (this.countrySpr != null)
        {
            this.countrySpr.gameObject.SetActive(isRend);
            this.countrySpr.spriteName = str;
        }
    }

    private void RendLabel(string str)
    {
        if (this.cityLabel != null)
        {
            this.cityLabel.gameObject.SetActive(true);
            this.cityLabel.text = LanguageManager.GetLanguage(str);
            if (this.countrySpr.gameObject.activeInHierarchy == true)
            {
                float totalWidth = this.countrySpr.width + this.cityLabel.width;
                // Continuing the example, a new total width of 140 gives a startPos x of 60, a
                // sprite x of 80 and a label x of 110, so the offset of 50 is kept.
                startPos = midPos - Vector3.right * totalWidth * 0.5f;
                this.countrySpr.transform.localPosition = startPos + Vector3.right * (float)this.countrySpr.width * 0.5f;
                this.cityLabel.transform.localPosition = new Vector3(startPos.x + this.offset, this.cityPos.y, this.cityPos.z);
            }
            else
                this.cityLabel.transform.localPosition = midPos - Vector3.right * this.cityLabel.width * 0.5f;
        }
    }
}
